/*
 * Builds text descriptions of the half-bridge driver's nine parts for the bill of materials and
 * schematic. Each part pairs a fixed type string ("Capacitor", "Resistor" or "PMOS") with a
 * delegate that produces its value text. Each delegate calls the stage provider every time it
 * runs, not when the object is built. So the text always reflects whatever switching-stage
 * designer the provider returns at that moment. Capacitor values get the unit "F" and resistor
 * values get the Ohm unit.
 */
using Bom_Schematic;

namespace WeldeLor
{
  class L6585HalfBridgeDriver_PartInfo
  {
    /// <summary>
    /// Each field is read by the solution's parts mapper; Rq and Q are each mapped to two schematic
    /// designators, so those pairs always show identical text.
    /// </summary>
    public readonly ICircuitPartInfo Cosc;
    public readonly ICircuitPartInfo Rrun;
    public readonly ICircuitPartInfo Rpre;
    public readonly ICircuitPartInfo Cign;
    public readonly ICircuitPartInfo Ctch;
    public readonly ICircuitPartInfo Rtch;
    public readonly ICircuitPartInfo Cboot;
    public readonly ICircuitPartInfo Rq;
    public readonly ICircuitPartInfo Q;

    /// <summary>
    /// stageProvider is captured by every delegate, so it must stay callable for as long as these
    /// part infos are in use.
    /// </summary>
    public L6585HalfBridgeDriver_PartInfo (SwitchingStageProvider stageProvider)
    {
      InfoProvider infoCosc = null;
      InfoProvider infoRrun = null;
      InfoProvider infoRpre = null;
      InfoProvider infoCign = null;
      InfoProvider infoCtch = null;
      InfoProvider infoRtch = null;
      InfoProvider infoCboot = null;
      InfoProvider infoRq = null;
      InfoProvider infoQ = null;

      // sharedType is reassigned before each part, and the current string is handed to the
      // DynamicCircuitPartInfo constructor right away.
      string sharedType = "Capacitor";
      // The lambda body is not run here; FormatValue is applied to the provider's Cosc only when
      // the part text is requested.
      if (infoCosc == null)
        infoCosc = delegate { return CircuitPartValueFormatter.FormatValue (
          stageProvider ().Cosc, "F"); };
      Cosc = new DynamicCircuitPartInfo (sharedType, infoCosc);

      sharedType = "Resistor";
      if (infoRrun == null)
        infoRrun = delegate { return CircuitPartValueFormatter.FormatValue (
          stageProvider ().Rrun, CircuitPartValueFormatter.Ohm); };
      Rrun = new DynamicCircuitPartInfo (sharedType, infoRrun);

      sharedType = "Resistor";
      if (infoRpre == null)
        infoRpre = delegate { return CircuitPartValueFormatter.FormatValue (
          stageProvider ().Rpre, CircuitPartValueFormatter.Ohm); };
      Rpre = new DynamicCircuitPartInfo (sharedType, infoRpre);

      sharedType = "Capacitor";
      if (infoCign == null)
        infoCign = delegate { return CircuitPartValueFormatter.FormatValue (
          stageProvider ().Cign, "F"); };
      Cign = new DynamicCircuitPartInfo (sharedType, infoCign);

      sharedType = "Capacitor";
      if (infoCtch == null)
        infoCtch = delegate { return CircuitPartValueFormatter.FormatValue (
          stageProvider ().Ctch, "F"); };
      Ctch = new DynamicCircuitPartInfo (sharedType, infoCtch);

      sharedType = "Resistor";
      if (infoRtch == null)
        infoRtch = delegate { return CircuitPartValueFormatter.FormatValue (
          stageProvider ().Rtch, CircuitPartValueFormatter.Ohm); };
      Rtch = new DynamicCircuitPartInfo (sharedType, infoRtch);

      sharedType = "Capacitor";
      if (infoCboot == null)
        infoCboot = delegate { return CircuitPartValueFormatter.FormatValue (
          stageProvider ().Cboot, "F"); };
      Cboot = new DynamicCircuitPartInfo (sharedType, infoCboot);

      sharedType = "Resistor";
      if (infoRq == null)
        infoRq = delegate { return CircuitPartValueFormatter.FormatValue (
          stageProvider ().Rq, CircuitPartValueFormatter.Ohm); };
      Rq = new DynamicCircuitPartInfo (sharedType, infoRq);

      sharedType = "PMOS";
      // When the stage has no transistor selected, the value text is an empty string instead of a
      // failed dereference; the provider is called twice, once for the check and once for the
      // name.
      if (infoQ == null)
        infoQ = delegate { return stageProvider ().Q != null ? stageProvider ().Q.Name : ""; };
      Q = new DynamicCircuitPartInfo (sharedType, infoQ);
    }
  }
}
