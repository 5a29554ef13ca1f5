/*
 * Builds bill-of-materials entries for a supply circuit, where each entry's value text comes from
 * a delegate instead of a stored string. Each delegate calls stageProvider() whenever it runs, so
 * the value comes from whatever stage the provider returns at that moment, not from the stage that
 * existed during construction. The resistor and capacitor values are formatted with their units,
 * and Dz is formatted in volts.
 */
using Bom_Schematic;

namespace WeldeLor
{
    internal class L6585Supply_PartInfo
    {
		public readonly ICircuitPartInfo Rstart, Rsnub, Cvcc, Cg, Csnub;
        public readonly ICircuitPartInfo Dz, Dfw;

		/// <summary>
		/// The provider is captured by every delegate, so it must stay usable for as long as these
		/// entries are read.
		/// </summary>
		public L6585Supply_PartInfo(SupplyCircuitProvider stageProvider)
        {
            Rstart = new DynamicCircuitPartInfo("Resistor", delegate
            {
                return CircuitPartValueFormatter.FormatValue(stageProvider().Rstart, CircuitPartValueFormatter.Ohm);
            }, null);

            Rsnub = new DynamicCircuitPartInfo("Resistor", delegate
            {
                return CircuitPartValueFormatter.FormatValue(stageProvider().Rsnub, CircuitPartValueFormatter.Ohm);
            }, null);

            Cvcc = new DynamicCircuitPartInfo("Capacitor", delegate
            {
                return CircuitPartValueFormatter.FormatValue(stageProvider().Cvcc, "F");
            }, null);

            Cg = new DynamicCircuitPartInfo("Capacitor", delegate
            {
                return CircuitPartValueFormatter.FormatValue(stageProvider().Cg, "F");
            }, null);

            Csnub = new DynamicCircuitPartInfo("Capacitor", delegate
            {
                return CircuitPartValueFormatter.FormatValue(stageProvider().Csnub, "F");
            }, null);

            Dz = new DynamicCircuitPartInfo("Diode", delegate
            {
                return CircuitPartValueFormatter.FormatValue(stageProvider().Dz, "V");
            }, null);

            Dfw = new DynamicCircuitPartInfo("Diode", delegate
            {
                // Dfw is returned exactly as the stage gives it, with no unit formatting, unlike
                // the other six parts.
                return stageProvider().Dfw;
            }, null);
        }
    }
}
