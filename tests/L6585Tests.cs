/*
 * Checks the L6585 engine's three designers on the example file and the part values they place in
 * the bill of materials. It also drives the switching stage's dialog through its private handlers,
 * repeats the save and reopen round trip, and makes sure a spec without PFC is refused.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Bom_Schematic;
using ProductDefinition;
using WeldeLor;
using Xunit;

namespace Tests
{
    public class L6585Tests
    {
        static string Ohm(double r)
        {
            // Resistor values in the bill of materials use this same Ohm formatting, so the two
            // strings compare directly.
            return CircuitPartValueFormatter.FormatValue(r, CircuitPartValueFormatter.Ohm);
        }

        [Fact]
        public void ExampleLoadsAllDesignersAndMapsPartValues()
        {
            L6585DSolution sol = new L6585DSolution(L6574Tests.Example("example-L6585.sld"));
            L6585SwitchingStage hb = sol.HalfBridgeDesigner;
            L6585ProtectionsCircuit prot = sol.ProtectionsDesigner;
            L6585SupplyCircuit supply = sol.SupplyDesigner;

            Assert.EndsWith(" mH", L6574Tests.Value(sol, "Lpfc"));
            Assert.Equal("1.7 mH", L6574Tests.Value(sol, "Llamp"));
            Assert.Equal(Ohm(hb.Rrun), L6574Tests.Value(sol, "Rrun"));
            Assert.Equal(Ohm(hb.Rpre), L6574Tests.Value(sol, "Rpre"));
            Assert.True(hb.Cign > 0 && hb.Ctch > 0 && hb.Rtch > 0);
            Assert.Equal(Ohm(prot.Rctr2), L6574Tests.Value(sol, "Rctr2"));
            Assert.Equal(Ohm(prot.Re2), L6574Tests.Value(sol, "Re2"));
            Assert.True(prot.Rctr1 > 0 && prot.Re1 > 0 && prot.Rsns > 0);
            Assert.Equal(24e3, prot.Rsm);
            // The formatter scales 24e3 to kilo: 24 kΩ.
            Assert.Equal("24 kΩ", L6574Tests.Value(sol, "Rsm"));
            Assert.True(supply.Csnub > 0 && supply.Cvcc > 0);
            Assert.Equal(CircuitPartValueFormatter.FormatValue(supply.Cvcc, "F"), L6574Tests.Value(sol, "Cvcc"));
        }

        [Fact]
        public void EolWindowSetsRsmAndCoscSetsRrun()
        {
            L6585DSolution sol = new L6585DSolution(L6574Tests.Example("example-L6585.sld"));
            double rrun = sol.HalfBridgeDesigner.Rrun;

            // The answer is armed before Refine, because the dialog is shown modally and blocks;
            // the timer fires inside the modal loop and fills in the form.
            UI.AnswerModal<L6585SwitchingStageForm>(form =>
            {
                ComboBox eol = UI.Field<ComboBox>(form, "cmbEOLWnd");
                eol.SelectedIndex = 1;
                // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so each
                // handler is invoked by hand.
                UI.Invoke(form, "cmbEOLWnd_SelectionChangeCommitted", eol, EventArgs.Empty);
                ComboBox cosc = UI.Field<ComboBox>(form, "cmbCosc");
                // Toggles between the first two entries, so the oscillator capacitor always
                // changes and Rrun must change with it.
                cosc.SelectedIndex = cosc.SelectedIndex == 0 ? 1 : 0;
                UI.Invoke(form, "cmbCosc_SelectionChangeCommitted", cosc, EventArgs.Empty);
            });
            sol.iSwitchingStage.Refine();

            // The second window entry gives 240 kΩ, ten times the 24 kΩ of the example.
            Assert.Equal(240e3, sol.ProtectionsDesigner.Rsm);
            Assert.Equal("240 kΩ", L6574Tests.Value(sol, "Rsm"));
            Assert.NotEqual(rrun, sol.HalfBridgeDesigner.Rrun);
            Assert.Equal(Ohm(sol.HalfBridgeDesigner.Rrun), L6574Tests.Value(sol, "Rrun"));
        }

        [Fact]
        public void SavedSolutionReopensWithSameDesign()
        {
            L6574Tests.SavedReopensSame(file => new L6585DSolution(file), "example-L6585.sld", "Rrun");
        }

        [Fact]
        public void SpecWithoutPfcIsRefused()
        {
            string xml = File.ReadAllText(L6574Tests.Example("example-L6585.sld")).Replace("PFC=\"true\"", "PFC=\"false\"");
            // This constructor takes the spec node itself rather than a file path.
            BadProductDefinition e = Assert.Throws<BadProductDefinition>(() => new L6585DSolution(ProductDefinitionTests.Node(xml)));
            Assert.Contains("The L6585 IC can only provide PFC based solutions.", e.Message);
        }
    }
}
