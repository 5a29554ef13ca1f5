/*
 * Builds text descriptions of the protection circuit's eight parts, five resistors and three
 * capacitors, for the bill of materials and schematic. Each part combines a type string with a
 * delegate that formats one value from the protections designer. The delegate calls
 * circuitProvider each time it is evaluated. The text therefore follows the designer instance the
 * provider currently returns, including one swapped in after this object was created.
 */
using Bom_Schematic;

namespace WeldeLor
{
  class L6585Protections_PartInfo
  {
    public readonly ICircuitPartInfo Rctr1;
    public readonly ICircuitPartInfo Rctr2;
    public readonly ICircuitPartInfo Cctr;
    public readonly ICircuitPartInfo Re1;
    public readonly ICircuitPartInfo Re2;
    public readonly ICircuitPartInfo Ce;
    public readonly ICircuitPartInfo Rsns;
    public readonly ICircuitPartInfo Rsm;

    /// <summary>
    /// circuitProvider is captured by all eight delegates and is not invoked during construction,
    /// so it may return an object that is built later.
    /// </summary>
    public L6585Protections_PartInfo(ProtectionsCircuitProvider circuitProvider)
    {
      InfoProvider infoRctr1 = null;
      InfoProvider infoRctr2 = null;
      InfoProvider infoCctr = null;
      InfoProvider infoRe1 = null;
      InfoProvider infoRe2 = null;
      InfoProvider infoCe = null;
      InfoProvider infoRsns = null;
      InfoProvider infoRsm = null;

      // Resistor texts format the provider's value with the Ohm unit; the same sharedType variable
      // is reassigned before each part is created.
      string sharedType = "Resistor";
      if (infoRctr1 == null)
        infoRctr1 = delegate { 
          return CircuitPartValueFormatter.FormatValue (circuitProvider().Rctr1, CircuitPartValueFormatter.Ohm); };
      Rctr1 = new DynamicCircuitPartInfo (sharedType, infoRctr1);

      sharedType = "Resistor";
      if (infoRctr2 == null)
        infoRctr2 = delegate
        {
          return CircuitPartValueFormatter.FormatValue(circuitProvider().Rctr2, CircuitPartValueFormatter.Ohm);
        };
      Rctr2 = new DynamicCircuitPartInfo (sharedType, infoRctr2);

      // Capacitor values use the plain "F" unit string passed straight to FormatValue.
      sharedType = "Capacitor";
      if (infoCctr == null)
        infoCctr = delegate
        {
          return CircuitPartValueFormatter.FormatValue(circuitProvider().Cctr, "F");
        };
      Cctr = new DynamicCircuitPartInfo (sharedType, infoCctr);

      sharedType = "Resistor";
      if (infoRe1 == null)
        infoRe1 = delegate
        {
          return CircuitPartValueFormatter.FormatValue (circuitProvider().Re1, CircuitPartValueFormatter.Ohm);
        };
      Re1 = new DynamicCircuitPartInfo(sharedType, infoRe1);

      sharedType = "Resistor";
      if (infoRe2 == null)
        infoRe2 = delegate
        {
          return CircuitPartValueFormatter.FormatValue (circuitProvider().Re2, CircuitPartValueFormatter.Ohm);
        };
      Re2 = new DynamicCircuitPartInfo (sharedType, infoRe2);

      sharedType = "Capacitor";
      if (infoCe == null)
        infoCe = delegate
        {
          return CircuitPartValueFormatter.FormatValue(circuitProvider().Ce, "F");
        };
      Ce = new DynamicCircuitPartInfo(sharedType, infoCe);

      // The mapper uses Rsns under the schematic designator "Rshb", while Re1 and Rctr1 are each
      // placed on two designators.
      sharedType = "Resistor";
      if (infoRsns == null)
        infoRsns = delegate
        {
          return CircuitPartValueFormatter.FormatValue(circuitProvider().Rsns, CircuitPartValueFormatter.Ohm);
        };
      Rsns = new DynamicCircuitPartInfo(sharedType, infoRsns);

      sharedType = "Resistor";
      if (infoRsm == null)
        infoRsm = delegate
        {
          return CircuitPartValueFormatter.FormatValue(circuitProvider().Rsm, CircuitPartValueFormatter.Ohm);
        };
      Rsm = new DynamicCircuitPartInfo(sharedType, infoRsm);
    }
  }
}
