/*
 * Builds the bill-of-materials entries for a PFC input stage, keyed by part name. Apart from the
 * fixed IC entry, each entry holds lambdas that read the stage through Pfc when they are called,
 * not when the constructor runs. The listed values therefore follow later changes to the stage.
 * The stage comes from a provider delegate handed to the base class, and that delegate is called
 * afresh on every Pfc access.
 */
using Bom_Schematic;

namespace PFC_L6562
{
    public class PFCParts : SubCircuitParts<PFCInputStage>
    {
        /// <summary>
        /// Every entry except IC is a DynamicCircuitPartInfo whose first argument is the part kind
        /// and whose next lambda yields the value text. None of these lambdas runs here.
        /// </summary>
        public PFCParts(theSubcircuit pfcProvider)
            : base(pfcProvider)
        {
            // The IC entry is fixed text and does not depend on the stage.
            m_parts["IC"] = new StaticCircuitPartInfo("IC",
                                                      "L6561/2",
                                                      "PFC Driver");
            // Capacitors pass the unit "F" and resistors pass CircuitPartValueFormatter.Ohm. The
            // formatting itself is left to CircuitPartValueFormatter.
            m_parts["Cin"] = new DynamicCircuitPartInfo("Capacitor",
                                                        () => CircuitPartValueFormatter.FormatValue(Pfc.Cin, "F"));
            m_parts["Rh_id_1"] = new DynamicCircuitPartInfo("Resistor",
                                                            () => CircuitPartValueFormatter.FormatValue(Pfc.Rh_id_1, 
                                                            CircuitPartValueFormatter.Ohm));
            m_parts["Rl_id"] = new DynamicCircuitPartInfo("Resistor",
                                                          () => CircuitPartValueFormatter.FormatValue(Pfc.Rl_id,
                                                          CircuitPartValueFormatter.Ohm));
            // The same object is stored both in m_parts and in m_Lboost, so the Lboost property
            // can return it directly. Unlike the other entries, it passes an explicit mili scale
            // and a second lambda that gives Pfc.Inductor as text.
            m_parts["Lboost"] = m_Lboost = new DynamicCircuitPartInfo("Inductor",
                                                                      () => CircuitPartValueFormatter.FormatValue(Pfc.LBoost, CircuitPartValueFormatter.scale.mili, "H"),
                                                                      () => Pfc.Inductor.ToString());
            m_parts["Cmult"] = new DynamicCircuitPartInfo("Capacitor",
                                                          () => CircuitPartValueFormatter.FormatValue(Pfc.Cmult, "F"));
            m_parts["Ccmp"] = new DynamicCircuitPartInfo("Capacitor",
                                                         () => CircuitPartValueFormatter.FormatValue(Pfc.Ccmp, "F"));
            m_parts["Cvcc"] = new DynamicCircuitPartInfo("Capacitor",
                                                         () => CircuitPartValueFormatter.FormatValue(Pfc.Cvcc, "F"));
            m_parts["Rspl_1"] = new DynamicCircuitPartInfo("Resistor",
                                                           () => CircuitPartValueFormatter.FormatValue(Pfc.Rspl_1, 
                                                           CircuitPartValueFormatter.Ohm));
            // Shows only the Name of the stage's boost diode, not its ratings. The lambda throws
            // if BoostDiode is null when it is evaluated.
            m_parts["BoostDiode"] = new DynamicCircuitPartInfo("Diode",
                                                               () => Pfc.BoostDiode.Name);
            m_parts["Rzcd"] = new DynamicCircuitPartInfo("Resistor",
                                                         () => CircuitPartValueFormatter.FormatValue(Pfc.Rzcd,
                                                         CircuitPartValueFormatter.Ohm));
            m_parts["NTC"] = new DynamicCircuitPartInfo("NTC",
                                                        () => CircuitPartValueFormatter.FormatValue(Pfc.NTC,
                                                        CircuitPartValueFormatter.Ohm));
            // Like Lboost, this entry has a second lambda, here returning Pfc.PMosRating
            // unformatted.
            m_parts["PMOS"] = new DynamicCircuitPartInfo("PMOS",
                                                         () => Pfc.Q.Name,
                                                         () => Pfc.PMosRating);
            m_parts["Rg"] = new DynamicCircuitPartInfo("Resistor",
                                                       () => CircuitPartValueFormatter.FormatValue(Pfc.Rg,
                                                       CircuitPartValueFormatter.Ohm));
            // Dq1 is passed straight through with no formatting.
            m_parts["Dq1"] = new DynamicCircuitPartInfo("Diode",
                                                        () => Pfc.Dq1);
            m_parts["Rs"] = new DynamicCircuitPartInfo("Resistor",
                                                       () => CircuitPartValueFormatter.FormatValue(Pfc.Rs,
                                                       CircuitPartValueFormatter.Ohm));
            m_parts["Rh_od_1"] = new DynamicCircuitPartInfo("Resistor",
                                                            () => CircuitPartValueFormatter.FormatValue(Pfc.Rh_od_1,
                                                            CircuitPartValueFormatter.Ohm));
            m_parts["Rl_od"] = new DynamicCircuitPartInfo("Resistor",
                                                          () => CircuitPartValueFormatter.FormatValue(Pfc.Rl_od,
                                                          CircuitPartValueFormatter.Ohm));
            m_parts["Cout"] = new DynamicCircuitPartInfo("Capacitor",
                                                          () => CircuitPartValueFormatter.FormatValue(Pfc.Cout, "F"));

        }

        /// <summary>
        /// Calls the provider on every access, so each lambda sees whichever stage the provider
        /// returns at that moment.
        /// </summary>
        PFCInputStage Pfc
        {
            get { return m_scProvider(); }
        }

        DynamicCircuitPartInfo m_Lboost;
        /// <summary>
        /// Gives read-only access to the inductor entry, which is the same instance held under the
        /// "Lboost" key.
        /// </summary>
        public DynamicCircuitPartInfo Lboost
        {
            get { return m_Lboost; }
        }
    }
}
