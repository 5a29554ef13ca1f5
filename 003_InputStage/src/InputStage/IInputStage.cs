/*
 * Contract for an input-stage design: a DC bus, a parts list, optional inductor design and
 * refinement with undo, and XML persistence.
 */
using Bom_Schematic;
using ProductDefinition;

namespace InputStage
{
    public interface IInputStage
    {
        CVdc_BUS VBus { get; }
        ISubCircuitParts Parts { get; }
        bool DesignInductor();
        bool Refinement();
        void UndoRefinement();

        void Save(System.Xml.XmlNode node);
        void Load(System.Xml.XmlNode node);
    }
}
