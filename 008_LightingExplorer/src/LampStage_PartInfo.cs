/*
 * Builds the part descriptions for the lamp stage's L, C, C2, Lamp and Cblock parts. The L, C and
 * C2 values come from lambdas that call lampStageProvider() each time they are evaluated, so they
 * follow whatever solution the provider returns at that moment. The lamp name and the fixed 100e-9
 * F Cblock value are captured once, in the constructor.
 */
using LampStage;
using Bom_Schematic;

namespace LightingExplorer
{
    public class LampStage_PartInfo
    {
        public readonly ICircuitPartInfo L;
        public readonly ICircuitPartInfo C;
        public readonly ICircuitPartInfo C2;
        public readonly ICircuitPartInfo Lamp;
        public readonly ICircuitPartInfo Cblock;

        public LampStage_PartInfo(LampStageProvider lampStageProvider)
        {
            // The second provider supplies the text of the current InductorDesign, in addition to
            // the formatted inductance.
            L = new DynamicCircuitPartInfo("Inductor",
                new InfoProvider(() =>
                    CircuitPartValueFormatter.FormatValue(
                        lampStageProvider().theSolution.L,
                        CircuitPartValueFormatter.scale.m,
                        "H")),
                new InfoProvider(() =>
                    lampStageProvider().InductorDesign.ToString())
            );

            C = new DynamicCircuitPartInfo("Capacitor",
                new InfoProvider(() =>
                    CircuitPartValueFormatter.FormatValue(
                        lampStageProvider().theSolution.C, "F")), null);

            C2 = new DynamicCircuitPartInfo("Capacitor",
                new InfoProvider(() =>
                    CircuitPartValueFormatter.FormatValue(
                        lampStageProvider().theSolution.C2, "F")), null);

            // This reads the lamp through a cast to BaseSolutionInputs only once, so the stored
            // name does not change if the inputs change later.
            Lamp = new StaticCircuitPartInfo("Lamp", ((BaseSolutionInputs)lampStageProvider().Inputs).m_lamp.Name, "");

            Cblock = new StaticCircuitPartInfo("Capacitor",
                CircuitPartValueFormatter.FormatValue(100e-9, "F"), "");
        }
    }
}
