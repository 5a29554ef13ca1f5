/*
 * Builds one part description for each PFC component field, for the stage driven by the L6561/2
 * IC. Every entry except IC is dynamic: each lambda calls pfcProvider() when it is evaluated and
 * formats the current value. Capacitors are shown in farads, resistors and the NTC with the Ohm
 * unit, and the boost inductor in henries with the m scale. Only Lboost and PMOS have a second
 * provider for extra detail; every other dynamic entry passes null there.
 */
using PFC_L6562;
using Bom_Schematic;

namespace LightingExplorer
{
    public class PFC_PartInfo
    {
        public readonly ICircuitPartInfo IC;
        public readonly ICircuitPartInfo Cin;
        public readonly ICircuitPartInfo Rh_id_1;
        public readonly ICircuitPartInfo Rl_id;
        public readonly ICircuitPartInfo Lboost;
        public readonly ICircuitPartInfo Cmult;
        public readonly ICircuitPartInfo Ccmp;
        public readonly ICircuitPartInfo Cvcc;
        public readonly ICircuitPartInfo Rspl_1;
        public readonly ICircuitPartInfo BoostDiode;
        public readonly ICircuitPartInfo Rzcd;
        public readonly ICircuitPartInfo NTC;
        public readonly ICircuitPartInfo PMOS;
        public readonly ICircuitPartInfo Rg;
        public readonly ICircuitPartInfo Dq1;
        public readonly ICircuitPartInfo Rs;
        public readonly ICircuitPartInfo Rh_od_1;
        public readonly ICircuitPartInfo Rl_od;
        public readonly ICircuitPartInfo Cout;

        public PFC_PartInfo(PFCProvider pfcProvider)
        {
            // IC is the only static entry; its part name and description are fixed text.
            IC = new StaticCircuitPartInfo("IC", "L6561/2", "PFC Driver");

            Cin = new DynamicCircuitPartInfo("Capacitor",
                new InfoProvider(() =>
                    CircuitPartValueFormatter.FormatValue(pfcProvider().Cin, "F"))
                    ,null);

            Rh_id_1 = new DynamicCircuitPartInfo("Resistor",
                new InfoProvider(() =>
                    CircuitPartValueFormatter.FormatValue(pfcProvider().Rh_id_1, CircuitPartValueFormatter.Ohm))
                    ,null);

            Rl_id = new DynamicCircuitPartInfo("Resistor",
                new InfoProvider(() =>
                    CircuitPartValueFormatter.FormatValue(pfcProvider().Rl_id, CircuitPartValueFormatter.Ohm))
                    ,null);

            // The value uses the m scale with the "H" unit, and the second provider gives the text
            // of the current Inductor.
            Lboost = new DynamicCircuitPartInfo("Inductor",
                new InfoProvider(() =>
                    CircuitPartValueFormatter.FormatValue(
                        pfcProvider().LBoost,
                        CircuitPartValueFormatter.scale.m,
                        "H")),
                new InfoProvider(() =>
                        pfcProvider().Inductor.ToString())
            );

            Cmult = new DynamicCircuitPartInfo("Capacitor",
                new InfoProvider(() =>
                    CircuitPartValueFormatter.FormatValue(pfcProvider().Cmult, "F")),
                null);

            Ccmp = new DynamicCircuitPartInfo("Capacitor",
                new InfoProvider(() =>
                    CircuitPartValueFormatter.FormatValue(pfcProvider().Ccmp, "F")),
                null);

            Cvcc = new DynamicCircuitPartInfo("Capacitor",
                new InfoProvider(() =>
                    CircuitPartValueFormatter.FormatValue(pfcProvider().Cvcc, "F")),
                null);

            Rspl_1 = new DynamicCircuitPartInfo("Resistor",
                new InfoProvider(() =>
                    CircuitPartValueFormatter.FormatValue(pfcProvider().Rspl_1, CircuitPartValueFormatter.Ohm)),
                null);

            // The diode is described by the selected part's Name rather than a formatted number.
            BoostDiode = new DynamicCircuitPartInfo("Diode",
                new InfoProvider(() =>
                    pfcProvider().BoostDiode.Name), null);

            Rzcd = new DynamicCircuitPartInfo("Resistor",
                new InfoProvider(() =>
                    CircuitPartValueFormatter.FormatValue(pfcProvider().Rzcd, CircuitPartValueFormatter.Ohm)),
                null);

            // The NTC is formatted with the Ohm unit, like the resistors.
            NTC = new DynamicCircuitPartInfo("NTC",
                new InfoProvider(() =>
                    CircuitPartValueFormatter.FormatValue(pfcProvider().NTC, CircuitPartValueFormatter.Ohm)),
                null);

            // The MOSFET's value is the Name of the current Q, and its second field is the
            // PMosRating text, read each time it is evaluated.
            PMOS = new DynamicCircuitPartInfo("PMOS",
                new InfoProvider(() =>
                    pfcProvider().Q.Name),
                new InfoProvider(() =>
                    pfcProvider().PMosRating)
                );

            Rg = new DynamicCircuitPartInfo("Resistor",
                new InfoProvider(() =>
                    CircuitPartValueFormatter.FormatValue(pfcProvider().Rg, CircuitPartValueFormatter.Ohm)),
                null);

            // Dq1 is returned without formatting, so the provider must already supply it as text.
            Dq1 = new DynamicCircuitPartInfo("Diode",
                new InfoProvider(() =>
                    pfcProvider().Dq1),
                null);

            Rs = new DynamicCircuitPartInfo("Resistor",
                new InfoProvider(() =>
                    CircuitPartValueFormatter.FormatValue(pfcProvider().Rs, CircuitPartValueFormatter.Ohm)),
                null);

            Rh_od_1 = new DynamicCircuitPartInfo("Resistor",
                new InfoProvider(() =>
                    CircuitPartValueFormatter.FormatValue(pfcProvider().Rh_od_1, CircuitPartValueFormatter.Ohm)),
                null);

            Rl_od = new DynamicCircuitPartInfo("Resistor",
                new InfoProvider(() =>
                    CircuitPartValueFormatter.FormatValue(pfcProvider().Rl_od, CircuitPartValueFormatter.Ohm)),
                null);

            // Cout is formatted in farads from the provider's current Cout, in the same way as the
            // other capacitors.
            Cout = new DynamicCircuitPartInfo("Capacitor",
                new InfoProvider(() =>
                    CircuitPartValueFormatter.FormatValue(pfcProvider().Cout, "F")),
                null);
        }
    }
}
