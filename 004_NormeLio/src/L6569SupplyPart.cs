/*
 * Builds the bill-of-materials entries for the switching stage and the supply, each pairing a part
 * category with a delegate that formats one value with its unit. Every delegate calls the provider
 * each time it runs, so the text follows whichever designer or stage the provider returns at that
 * moment.
 */
using Bom_Schematic;

namespace NormeLio
{
    class L6569SwitchingStage_PartInfo
    {
        public readonly ICircuitPartInfo
            Cf,
            Rf,
            Rq,
            Q;

        public L6569SwitchingStage_PartInfo(SwitchingStageProvider switchingStageProvider)
        {
            Cf = new DynamicCircuitPartInfo("Capacitor", delegate()
            {
                // Capacitances are formatted with "F", resistances with the Ohm unit, and the
                // Zener value with "V".
                return CircuitPartValueFormatter.FormatValue(switchingStageProvider().Cf, "F");
            }, null);
            Rf = new DynamicCircuitPartInfo("Resistor", delegate()
            {
                return CircuitPartValueFormatter.FormatValue(switchingStageProvider().Rf, CircuitPartValueFormatter.Ohm);
            }, null);
            Rq = new DynamicCircuitPartInfo("Resistor", delegate()
            {
                return CircuitPartValueFormatter.FormatValue(switchingStageProvider().Rq, CircuitPartValueFormatter.Ohm);
            }, null);
            Q = new DynamicCircuitPartInfo("PMOS", delegate()
            {
                // The provider is called twice here; a null Q yields an empty string rather than a
                // name.
                return switchingStageProvider().Q == null ? "" : switchingStageProvider().Q.Name;
            }, null);
        }
    }

    class L6569Supply_PartInfo
    {
        public readonly ICircuitPartInfo
            Rsnub,
            Cvcc,
            Csnub,
            Dz;

        public L6569Supply_PartInfo(SupplyProvider supplyProvider)
        {
            Rsnub = new DynamicCircuitPartInfo("Resistor", delegate()
            {
                return CircuitPartValueFormatter.FormatValue(supplyProvider().Rsnub, CircuitPartValueFormatter.Ohm);
            }, null);
            Cvcc = new DynamicCircuitPartInfo("Capacitor", delegate()
            {
                return CircuitPartValueFormatter.FormatValue(supplyProvider().Cvcc, "F");
            }, null);
            Csnub = new DynamicCircuitPartInfo("Capacitor", delegate()
            {
                return CircuitPartValueFormatter.FormatValue(supplyProvider().Csnub, "F");
            }, null);
            Dz = new DynamicCircuitPartInfo("Diode", delegate()
            {
                return CircuitPartValueFormatter.FormatValue(supplyProvider().Dz, "V");
            }, null);
        }
    }
}
