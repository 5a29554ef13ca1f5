/*
 * Checks L6569Solution for each supported combination of line range, PFC and cold ignition, the
 * switching stage refinement, reopening a saved solution, the supply designer's Clone, and the
 * refusal of a wide line without PFC. Spec builds a Solution node with a fixed T5 lamp and varies
 * only the three BallastSpec attributes. Helpers from L6574Tests and ProductDefinitionTests read
 * part values, load the example files and parse the XML.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using LightingExplorer;
using NormeLio;
using Xunit;

namespace Tests
{
    public class L6569Tests
    {
        /// <summary>
        /// The booleans are written as lower-case "true" and "false", the same form XmlConvert
        /// produces.
        /// </summary>
        static XmlNode Spec(string line, bool pfc, bool cold)
        {
            return ProductDefinitionTests.Node(string.Format(
                "<Solution Engine=\"L6569.exe\"><BallastSpec Line=\"{0}\" PFC=\"{1}\" ColdIgnition=\"{2}\">" +
                "<Lamp Name=\"T5 HO 54W\" Power=\"54\" Vrun=\"167\" Iph=\"0.5\" maxVph=\"300\" Vign=\"600\" CVign=\"900\"/></BallastSpec></Solution>",
                line, pfc ? "true" : "false", cold ? "true" : "false"));
        }

        /// <summary>
        /// Cold ignition selects the single-capacitor lamp stage without preheating; PFC rows
        /// expect an Lboost part and non-PFC rows a Cblk1 part.
        /// </summary>
        [Theory]
        [InlineData("Euro", true, false, typeof(LampStage.LampStage_DoubleCapacitor), "Lboost")]
        [InlineData("Euro", true, true, typeof(LampStage.LampStage_SingleCapacitorNoPreheating), "Lboost")]
        [InlineData("Euro", false, true, typeof(LampStage.LampStage_SingleCapacitorNoPreheating), "Cblk1")]
        [InlineData("Usa", false, true, typeof(LampStage.LampStage_SingleCapacitorNoPreheating), "Cblk1")]
        public void VariantLoadsItsStages(string line, bool pfc, bool cold, Type lampStage, string inputPart)
        {
            L6569Solution sol = new L6569Solution(Spec(line, pfc, cold));
            L6569SwitchingStage halfBridge = UI.Field<L6569SwitchingStage>(sol, "m_halfBridge");

            Assert.IsType(lampStage, UI.Field<LampStage.LampStageBase>(sol, "m_lampStage"));
            Assert.Equal(pfc, UI.Field<PFC_L6562.PFCInputStage>(sol, "m_pfc") != null);
            Assert.Equal(pfc, sol.iInputStage is IHasInductor);
            Assert.NotEqual("", L6574Tests.Value(sol, inputPart));
            // A Cign part is listed only when cold ignition is off.
            Assert.Equal(cold, !sol.BomItems.Any(p => p.Name == "Cign"));
            Assert.Equal(Bom_Schematic.CircuitPartValueFormatter.FormatValue(halfBridge.Cf, "F"), L6574Tests.Value(sol, "Cf"));
            // The achieved oscillator frequency must lie within 10 % of the requested one.
            Assert.InRange(halfBridge.fosc, halfBridge.Reqfosc * 0.9, halfBridge.Reqfosc * 1.1);
            Assert.NotEqual("", L6574Tests.Value(sol, "Cs"));
            Assert.Equal(L6574Tests.Value(sol, "Qh"), L6574Tests.Value(sol, "Ql"));
        }

        [Fact]
        public void SwitchingRefinementChangesOscillatorAndBom()
        {
            L6569Solution sol = new L6569Solution(L6574Tests.Example("example-L6569-PFC.sld"));
            double fosc = UI.Field<L6569SwitchingStage>(sol, "m_halfBridge").fosc;
            string cf = L6574Tests.Value(sol, "Cf");
            int changed = 0;
            sol.PartsChanged += () => changed++;

            UI.AnswerModal<L6569SwitchingStageForm>(form =>
            {
                ComboBox combo = UI.Field<ComboBox>(form, "cmbCf");
                // Switching between 390 and 680 always gives a value different from the current
                // one; the handler is called directly because SelectionChangeCommitted is raised
                // only by user actions, not by setting SelectedItem in code.
                combo.SelectedItem = combo.SelectedItem as string == "390" ? "680" : "390";
                UI.Invoke(form, "cmbCf_SelectionChangeCommitted", combo, EventArgs.Empty);
            });
            // Refine is expected to raise PartsChanged exactly once and to update Cf, Rf and fosc
            // together.
            sol.iSwitchingStage.Refine();

            L6569SwitchingStage halfBridge = UI.Field<L6569SwitchingStage>(sol, "m_halfBridge");
            Assert.Equal(1, changed);
            Assert.NotEqual(cf, L6574Tests.Value(sol, "Cf"));
            Assert.Equal(Bom_Schematic.CircuitPartValueFormatter.FormatValue(halfBridge.Rf, Bom_Schematic.CircuitPartValueFormatter.Ohm), L6574Tests.Value(sol, "Rf"));
            Assert.NotEqual(fosc, halfBridge.fosc);
        }

        [Fact]
        public void SavedSolutionReopensWithSameDesign()
        {
            L6574Tests.SavedReopensSame(file => new L6569Solution(file), "example-L6569-Euro.sld", "Cblk1");
        }

        [Fact]
        public void SupplyDesignerCloneRecalculatesItsOwnParts()
        {
            // After Clone, setting InputFswRun on the copy recalculates only the copy: its Cvcc
            // equals that of a new designer built at 20e3, and the original keeps its own value.
            L6569SupplyDesigner designer = new L6569SupplyDesigner(50e3, 400, 0.6);
            double cvcc = designer.Cvcc;
            L6569SupplyDesigner clone = (L6569SupplyDesigner)designer.Clone();

            clone.InputFswRun = 20e3;

            Assert.Equal(new L6569SupplyDesigner(20e3, 400, 0.6).Cvcc, clone.Cvcc);
            Assert.NotEqual(cvcc, clone.Cvcc);
            Assert.Equal(cvcc, designer.Cvcc);
        }

        [Fact]
        public void WideLineWithoutPfcIsUnsupported()
        {
            // Wide line without PFC is expected to throw UnsupportedSolution from the constructor.
            Assert.Throws<UnsupportedSolution>(() => new L6569Solution(Spec("Wide", false, true)));
        }
    }
}
