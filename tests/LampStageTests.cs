/*
 * Exercises the lamp stage designers on a fixed lamp and bus: the recommended cell of the solution
 * matrix, choosing another cell, a lamp with no solution, the run simulation, the curve windows
 * and reselecting a saved cell. It ends with the tank circuit laws and their inverses. Stage
 * builds any stage type with the shared inputs, and OtherCell finds a matrix cell whose inductor
 * differs from the current one.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using InputStage;
using LampStage;
using LampStage_Simulation;
using ProductDefinition;
using Xunit;

namespace Tests
{
    public class LampStageTests
    {
        /// <summary>
        /// Same numbers as the lamp in ProductDefinitionTests.Spec.
        /// </summary>
        internal static readonly CLamp Lamp = new CLamp("T5 HO 54W", 300, 0.5, 600, 900, 167, 54);

        internal static SolutionInputs Inputs(CLamp lamp)
        {
            // Every stage here runs from a 400 V bus and this frequency request.
            return new SolutionInputs(new CVdc_BUS(400), lamp, new CFreqReq(35000.0, 35000.0, 120000.0));
        }

        /// <summary>
        /// The new() constraint lets one helper build each lamp stage type with the same inputs.
        /// </summary>
        internal static T Stage<T>() where T : LampStageBase, new()
        {
            T stage = new T();
            stage.Inputs = Inputs(Lamp);
            return stage;
        }

        [Fact]
        public void SingleCapacitorMatrixRecommendsKnownSolution()
        {
            LampStage_SingleCapacitor stage = Stage<LampStage_SingleCapacitor>();
            Solution s = stage.theSolution;

            Assert.Same(stage.theLampStageSolutions.Recommended, s);
            // The last argument rounds both values to that many decimals before comparing.
            Assert.Equal(1.7e-3, s.L, 9);
            Assert.Equal(6.8e-9, s.C, 15);
            Assert.InRange(s.Frun, 35300, 35500);
            Assert.Equal(Lamp.Vign, s.Vign, 1);
            Assert.True(s.Fph > s.Fign && s.Fign > s.Frun);
            // The inductor design holds L in millihenry: 1.7e-3 H × 1000 = 1.7.
            Assert.Equal(s.L * 1000, stage.InductorDesign.L, 9);
        }

        [Fact]
        public void DoubleCapacitorAndNoPreheatStagesFindSolutions()
        {
            Solution dbl = Stage<LampStage_DoubleCapacitor>().theSolution;
            Solution noPh = Stage<LampStage_SingleCapacitorNoPreheating>().theSolution;

            Assert.False(dbl.IsSingleC);
            Assert.True(dbl.C_ign < dbl.C_ph);
            Assert.True(noPh.IsSingleC);
            Assert.True(double.IsNaN(noPh.Fph));
            Assert.Equal(noPh.Fign, noPh.Frun);
        }

        static System.Drawing.Point OtherCell(LampStageBase stage)
        {
            LampStageSolutions matrix = stage.theLampStageSolutions;
            // Cells are scanned row by row: index i maps to (i % Width, i / Width), e.g. Width 5
            // and i = 7 give (2, 1); First throws if no other cell differs.
            return Enumerable.Range(0, matrix.Width * matrix.Height)
                .Select(i => new System.Drawing.Point(i % matrix.Width, i / matrix.Width))
                .First(p => matrix[p] != null && matrix[p].L != stage.theSolution.L);
        }

        [Fact]
        public void ChoosingAnotherCellRaisesPartsChangedWithNewInductor()
        {
            LampStage_SingleCapacitor stage = Stage<LampStage_SingleCapacitor>();
            LampStageSolutions matrix = stage.theLampStageSolutions;
            InductorDim.InductorDesign before = stage.InductorDesign;
            int raised = 0;
            stage.PartsChanged += () => raised++;
            System.Drawing.Point other = OtherCell(stage);

            // Choosing a cell replaces the stage's solution and inductor design, raising
            // PartsChanged exactly once.
            matrix.SelectedPos = other;

            Assert.Equal(1, raised);
            Assert.Same(matrix[other], stage.theSolution);
            Assert.NotSame(before, stage.InductorDesign);
            Assert.Equal(matrix[other].L * 1000, stage.InductorDesign.L, 9);
            Assert.Throws<ArgumentOutOfRangeException>(() => matrix.SelectedPos = new System.Drawing.Point(-1, -1));
        }

        [Fact]
        public void LampThatNoTankCanDriveHasNoSolution()
        {
            LampStage_SingleCapacitor stage = new LampStage_SingleCapacitor();
            // Differs from Lamp only in its first number, and no cell then holds a solution.
            stage.Inputs = Inputs(new CLamp("Impossible", 10, 0.5, 600, 900, 167, 54));

            Assert.Null(stage.theSolution);
        }

        [Fact]
        public void SimulationOfSelectedSolutionHasHalfBusOnDcBlock()
        {
            LampStage_SingleCapacitor stage = Stage<LampStage_SingleCapacitor>();

            stage.Simulate(stage.theSolution.Frun);

            LampStageRunSim sim = stage.Simulation;
            // The average voltage across the DC blocking capacitor is about half of the 400 V bus.
            Assert.InRange(sim.vCb.Average(), 190, 210);
            Assert.True(stage.Iq_rms > 0);

            // With its default settings the simulation keeps the same two periods.
            LampStageRunSim defaults = new LampStageRunSim();
            // Only these settings are copied; every other setting keeps its default, so the sample
            // count and peak current must still match.
            defaults.campioni_x_Periodo = sim.campioni_x_Periodo;
            defaults.R = sim.R;
            defaults.L = sim.L;
            defaults.C = sim.C;
            defaults.Cblock = sim.Cblock;
            defaults.Csnub = sim.Csnub;
            defaults.Vpk = sim.Vpk;
            defaults.Frequenza = sim.Frequenza;
            defaults.Run();
            Assert.Equal(sim.iL.Count, defaults.iL.Count);
            Assert.Equal(sim.iL_pk, defaults.iL_pk, 9);
        }

        [Fact]
        public void OperatingPointAndSimulationWindowsShowCurves()
        {
            LampStage_SingleCapacitor single = Stage<LampStage_SingleCapacitor>();
            LampStage_DoubleCapacitor dbl = Stage<LampStage_DoubleCapacitor>();
            single.Simulate(single.theSolution.Frun);
            Form[] forms =
            {
                new LampStageOperatingPointsForm(single, true),
                new LampStageOperatingPointsForm_DoubleCapacitor(dbl),
                new RunSimView()
            };
            ((RunSimView)forms[2]).ShowSimData(single.Simulation);
            foreach (Form form in forms)
            {
                // The using disposes each form even when an assert fails inside the loop.
                using (form)
                {
                    form.Show();
                    // Lets the form's pending load and paint messages run before the plot is read.
                    Application.DoEvents();
                    // Each window holds exactly one plot surface among its top-level controls.
                    NPlot.Windows.PlotSurface2D plot = form.Controls.OfType<NPlot.Windows.PlotSurface2D>().Single();
                    plot.Refresh();
                    Assert.True(plot.GraphPane.CurveList.Count >= 3, form.GetType().Name);
                    Assert.True(plot.GraphPane.CurveList[0].Points.Count > 100);
                }
            }
        }

        [Fact]
        public void SavedLampStageReselectsItsCell()
        {
            LampStage_SingleCapacitor stage = Stage<LampStage_SingleCapacitor>();
            // Moving off the recommended cell shows that loading restores the saved cell and does
            // not fall back to the recommendation.
            stage.theLampStageSolutions.SelectedPos = OtherCell(stage);
            Solution saved = stage.theSolution;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<DesignData/>");
            stage.Save(doc.DocumentElement);

            // A fresh stage with the same inputs builds the same matrix, so the saved position
            // points at the same cell.
            LampStage_SingleCapacitor loaded = Stage<LampStage_SingleCapacitor>();
            loaded.Load(doc.DocumentElement);

            Assert.Equal(saved.L, loaded.theSolution.L);
            Assert.Equal(saved.C, loaded.theSolution.C);
        }

        [Fact]
        public void TankLawsAndTheirInverses()
        {
            LC_Circuit lc = new LC_Circuit((Voltage)200.0, 1.7e-3, 6.8e-9);
            LRC_Circuit lrc = new LRC_Circuit((Voltage)200.0, 1.7e-3, Lamp.R, 6.8e-9);

            // f is the inverse of gain, so a gain of 3 survives the round trip; the cast calls f
            // through the base type.
            Assert.Equal(3.0, lc.gain(((Base_LC_Circuit)lc).f(3.0)), 9);
            Assert.Equal(0.5, lrc.gain(lrc.f(0.5)), 9);
            // At zero frequency the loaded tank passes the input unchanged.
            Assert.Equal(1.0, lrc.gain((Frequency)0.0), 9);
            Frequency f = lc.f((Current)0.7);
            Assert.Equal(0.7, lc.i(f).value, 6);
            // The circuit classes and the static formulas on Solution must agree to 6 decimals.
            Assert.Equal(lc.vout(f).value, Solution.v_lc(f.value, 200.0, 1.7e-3, 6.8e-9), 6);
            Assert.Equal(lrc.vout((Frequency)35000.0).value, Solution.v_lrc(35000.0, 200.0, Lamp.R, 1.7e-3, 6.8e-9), 6);
        }
    }
}
