/*
 * Checks the input stages: the L6562 PFC design and its parts, the refinement form that edits a
 * copy, XML save and load, refinement undo, the mains filter stage and its form, standard value
 * series, the iterative solver and MOSFET switching losses. Most PFC tests build the same design,
 * PFCInputStage(185, 265, 50, 400, 38), so their expected numbers belong to those arguments. Forms
 * are shown for real, and private fields are reached by name.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Calculation;
using InputStage;
using Lighting_Solution;
using PFC_L6562;
using PMos;
using ProductDefinition;
using Xunit;

namespace Tests
{
    public class InputStageTests
    {
        [Fact]
        public void PfcDesignGivesFullSetOfParts()
        {
            // Expected for the reference design: Vout 395 to 398, Cout 18 µF, LBoost 1.91 mH, core
            // E20/10/6, Rs 2.4, and a MOSFET taken from the catalogue with a rating text that
            // contains "Tj=".
            PFCInputStage pfc = new PFCInputStage(185, 265, 50, 400, 38);

            Assert.InRange(pfc.Vout, 395, 398);
            Assert.Equal(18e-6, pfc.Cout, 9);
            Assert.Equal(1.91e-3, pfc.LBoost, 6);
            Assert.Equal("E20/10/6", pfc.Inductor.Core.Name);
            Assert.Equal(2.4, pfc.Rs, 9);
            Assert.False(pfc.IsNullPMOSSelected());
            Assert.Contains(pfc.Q, PmosDB.SortedPMos);
            Assert.Contains("Tj=", pfc.PMosRating);

            // PFCParts reads the stage through the delegate; 1.91e-3 is shown as "1.91 mH" by the
            // same formatter the BOM tests check.
            PFCParts parts = new PFCParts(() => pfc);
            Assert.Equal("1.91 mH", parts["Lboost"].Value);
            Assert.Equal(pfc.Q.Name, parts["PMOS"].Value);
        }

        [Fact]
        public void RefinementEditsCloneWithinBoundsAndCallerKeepsDesign()
        {
            PFCInputStage pfc = new PFCInputStage(185, 265, 50, 400, 38);
            double vout = pfc.Vout;
            // The form edits its own copy, form.pfc; the last two checks expect the caller's
            // object unchanged and a different instance.
            using (RefinementsForm form = new RefinementsForm(pfc))
            {
                form.Show();
                TextBox req = UI.Beside<TextBox>(form, "Output voltage");

                // 600 is refused and leaves the copy's Vout as it was; 430 is accepted and moves
                // Vout into 425 to 435, and the Vout box shows it rounded to three decimals.
                Assert.False(UI.Enter(req, "600"));
                Assert.Equal(vout, form.pfc.Vout);

                Assert.True(UI.Enter(req, "430"));
                Assert.InRange(form.pfc.Vout, 425, 435);
                Assert.Equal(Math.Round(form.pfc.Vout, 3).ToString(), UI.Beside<TextBox>(form, "Vout").Text);
                Assert.Equal(vout, pfc.Vout);
                Assert.NotSame(pfc, form.pfc);
            }
        }

        [Fact]
        public void PfcStageSavedAndLoadedKeepsItsBus()
        {
            // A PFC stage saved with ReqVout 430 is loaded into a fresh euro PFCBasedInputStage,
            // whose bus Run_pp is expected to equal the saved design's Vout to six decimals.
            PFCBasedInputStage stage = new PFCBasedInputStage(CProduct.LineRangeValues.euro, 38);
            PFCInputStage changed = new PFCInputStage(185, 265, 50, 400, 38);
            changed.ReqVout = 430;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<DesignData/>");
            changed.Save(doc.DocumentElement);

            stage.Load(doc.DocumentElement);

            Assert.Equal(changed.Vout, ((IInputStage)stage).VBus.Run_pp, 6);
        }

        [Fact]
        public void PfcLoadedFromXmlFallsBackToAutomaticDeviceForUnknownName()
        {
            // A larger design is saved, then its PMOS_Selection is changed to a manual choice with
            // a name that matches no catalogue device.
            PFCInputStage big = new PFCInputStage(185, 265, 50, 400, 150);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<DesignData/>");
            big.Save(doc.DocumentElement);
            XmlElement selection = (XmlElement)doc.SelectSingleNode("//PMOS_Selection");
            selection.SetAttribute("AutoSelectPMOS", "false");
            selection.SetAttribute("PMOS", "NOT-IN-CATALOGUE");

            // Loading is expected to fall back to the device that automatic selection picks, and
            // to keep the boost inductor and core.
            PFCInputStage loaded = new PFCInputStage(doc.DocumentElement);

            Assert.Same(big.Q, loaded.Q);
            Assert.Equal(big.LBoost, loaded.LBoost);
            Assert.Equal(big.Inductor.Core.Name, loaded.Inductor.Core.Name);

            // A device chosen by hand before the load is not kept either.
            loaded.AutoSelectPMOS = false;
            // Any catalogue device other than big.Q works here, because it only has to differ from
            // the one the load should restore.
            loaded.Q = PmosDB.SortedPMos.Find(p => p != big.Q);
            loaded.Load(doc.DocumentElement);
            Assert.Same(big.Q, loaded.Q);
        }

        [Fact]
        public void PfcRefinementUndoRestoresOnlyItsOwnStage()
        {
            PFCBasedInputStage stage = new PFCBasedInputStage(CProduct.LineRangeValues.euro, 38);
            PFCBasedInputStage other = new PFCBasedInputStage(CProduct.LineRangeValues.euro, 38);
            PFCInputStage before = UI.Field<PFCInputStage>(stage, "m_pfc");
            CVdc_BUS otherBus = ((IInputStage)other).VBus;

            // A refinement that keeps the output voltage can still be undone.
            UI.AnswerModal<RefinementsForm>(form => form.pfc.ReqFswMin = form.pfc.ReqFswMin + 5000);
            // A successful refinement replaces m_pfc with a new object, and UndoRefinement puts
            // back the same instance as before.
            Assert.True(stage.Refinement());
            Assert.NotSame(before, UI.Field<PFCInputStage>(stage, "m_pfc"));
            stage.UndoRefinement();
            Assert.Same(before, UI.Field<PFCInputStage>(stage, "m_pfc"));

            // Undo on a stage that was never refined leaves its bus object as it is.
            other.UndoRefinement();
            Assert.Same(otherBus, ((IInputStage)other).VBus);
        }

        [Fact]
        public void MainsFilterGivesCapacitorAndBusForBothLines()
        {
            // Expected filter results: euro gives 11 µF at 275 to 285 V, usa gives 50 µF at 265 to
            // 275 V with a 60 Hz line.
            FilterBasedInputStage euro = new FilterBasedInputStage(CProduct.LineRangeValues.euro, 36);
            FilterBasedInputStage usa = new FilterBasedInputStage(CProduct.LineRangeValues.usa, 36);

            Assert.Equal(11e-6, euro.Cblock, 9);
            Assert.InRange(euro.Vdc, 275, 285);
            Assert.Equal(50e-6, usa.Cblock, 9);
            Assert.InRange(usa.Vdc, 265, 275);
            Assert.Equal(60, usa.LineFreq);

            // With one candidate capacitor there is one solution, and the required ripple is set
            // to the ripple it gives.
            FilterBasedInputStage custom = new FilterBasedInputStage(CProduct.LineRangeValues.euro, 36, new[] { 20e-6 });
            Assert.Single(custom.Solutions);
            Assert.Equal(20e-6, custom.Cblock, 9);
            Assert.Equal(custom.Vripple, custom.ReqVr);

            Assert.Equal("4.7 μF", new SimpleInputStage(CProduct.LineRangeValues.euro)["Cout"].Value);
        }

        [Fact]
        public void FilterFormPicksAnotherSolutionOnClone()
        {
            FilterBasedInputStage filter = new FilterBasedInputStage(CProduct.LineRangeValues.euro, 36);
            double vdc = filter.Vdc;
            using (FilterBasedInputStageForm form = new FilterBasedInputStageForm(filter))
            {
                form.Show();
                ListBox list = UI.Field<ListBox>(form, "m_solutions");
                // Selecting the last solution makes it the designer's CurrSol and copies its Vdc
                // into ReqVdc, while the filter passed in keeps its Vdc.
                list.SelectedIndex = list.Items.Count - 1;

                FilterBasedInputStage.FilterSolution last = (FilterBasedInputStage.FilterSolution)list.Items[list.Items.Count - 1];
                Assert.Same(last, form.Designer.CurrSol);
                Assert.Equal(last.Vdc, form.Designer.ReqVdc);
                Assert.Equal(vdc, filter.Vdc);
            }
        }

        [Fact]
        public void FilterWithNoWorkingCapacitorThrows()
        {
            // The message prefix is matched exactly as written; a wide line with this filter stage
            // also throws.
            Exception e = Assert.Throws<Exception>(() => new FilterBasedInputStage(CProduct.LineRangeValues.euro, 5000));
            Assert.StartsWith("No solulitions found", e.Message);
            Assert.Throws<Exception>(() => new FilterBasedInputStage(CProduct.LineRangeValues.wide, 36));
        }

        [Fact]
        public void StandardValueSeriesRoundAsNamed()
        {
            // 4500 lies between the E24 values 4300 and 4700; 140 lies 10 from both 130 and 150,
            // and Round is expected to give 150.
            Assert.Equal(4700, RStdValues.Ceil(4500, RStdValues.SeriesE.E24), 6);
            Assert.Equal(4300, RStdValues.Floor(4500, RStdValues.SeriesE.E24), 6);
            Assert.Equal(150, RStdValues.Round(140, RStdValues.SeriesE.E24), 6);
            Assert.Equal(51, RStdValues.Next(47, RStdValues.SeriesE.E24), 6);
            // Next crosses the decade: after 100 comes 110.
            Assert.Equal(110, RStdValues.Next(100, RStdValues.SeriesE.E24), 6);
            Assert.Equal(6.8e-9, CapStdValues.Ceil(5.7e-9, CapStdValues.SeriesE.E6), 15);
            Assert.Equal(5.6e-9, CapStdValues.Floor(5.7e-9, CapStdValues.SeriesE.E12), 15);
            // A negative value is returned unchanged.
            Assert.Equal(-1, RStdValues.Ceil(-1));
            // An exact series value stays on its entry at any decade.
            Assert.Equal(6.8e-9, CapStdValues.Ceil(6.8e-9), 15);
            Assert.Equal(4.7e-9, CapStdValues.Floor(4.7e-9), 15);
        }

        [Fact]
        public void IterativeCalculationConvergesOrThrows()
        {
            double x = 1, y = 0;
            // 2 is the fixed point of sqrt(v + 2), because sqrt(4) = 2, and x is expected to reach
            // it to two decimals.
            IterativeCalculation.Find(ref x, ref y, v => Math.Sqrt(v + 2), v => v);
            Assert.Equal(2, x, 2);

            double a = 1, b = 0;
            // 3v moves away from 1 through 3, 9, 27, and the solver is expected to throw with
            // "convergence" in its message.
            Exception e = Assert.Throws<Exception>(() => IterativeCalculation.Find(ref a, ref b, v => 3 * v, v => v));
            Assert.Contains("convergence", e.Message);
        }

        [Fact]
        public void SwitchingLossGrowsWithGateCharge()
        {
            PFCInputStage pfc = new PFCInputStage(185, 265, 50, 400, 38);
            PMOS small = PmosDB.SortedPMos.Find(p => p.Name == "STP3NK60Z");
            PMOS large = PmosDB.SortedPMos.Find(p => p.Name == "STP6NK60Z");

            // At 185 the larger device is expected to lose more than 1.1 times as much as the
            // smaller one in switching.
            Assert.True(pfc.PMOS_switching_losses(185, large) > pfc.PMOS_switching_losses(185, small) * 1.1);
        }
    }
}
