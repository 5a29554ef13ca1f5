/*
 * Declares the stage contracts: every stage can refine, and a lamp stage also designs its inductor
 * and exposes operation and simulation forms. It also declares provider and action delegate types.
 */
using LampStage;
using PFC_L6562;
using System.Windows.Forms;
namespace LightingExplorer {
    public interface IStage {
        void Refine();
    }
    public interface IHasInductor {
        void DesignInductor();
    }
    public interface ILampStage : IStage, IHasInductor {
        Form theOpForm { get; }
        Form theSimForm { get; }
    }
    public delegate LampStageBase LampStageProvider();
    public delegate PFCInputStage PFCProvider();
    public delegate void SimpleAction();
}
