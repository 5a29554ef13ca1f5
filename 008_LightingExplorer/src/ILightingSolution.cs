/*
 * Declares what a loaded lighting solution exposes to the UI: product, title, engine and file
 * names, image, BOM and documentation items, three stages, a parts-changed event, saving, and an
 * unsaved-changes flag.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ProductDefinition;
using Bom_Schematic;
using LampStage;
using PFC_L6562;
using InductorDim;
using PMos;

namespace LightingExplorer {
    public interface ILightingSolution {
        CProduct theProduct { get; }
        string Title { get; }
        string Engine { get; }
        string FileName { get; }
        string ImageFile { get; }
        IEnumerable<ICircuitPart> BomItems { get; }
        IEnumerable<DocItem> DocItems { get; }
        event SimpleEventHandler PartsChanged;
        bool SaveToFile(string strFileName);
        bool Dirty { get; }
        IStage iInputStage { get; }
        IStage iSwitchingStage { get; }
        IStage iLampStage { get; }
    }
}
