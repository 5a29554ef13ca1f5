/*
 * Builds a bill-of-materials part list for an L6574-based half-bridge driver circuit. The
 * constructor registers one entry per part designator in m_parts. A single entry, the IC, holds
 * fixed text. Every other entry holds a lambda that reads a value from the L6574net subcircuit
 * only when it is called. Each lambda scales that value into base SI units where needed and
 * formats it with CircuitPartValueFormatter. As a result, the list follows later changes to the
 * subcircuit without being rebuilt.
 */
using System;
using Bom_Schematic;
using L6574_net;

namespace DaldeNia
{
    public class DriverNET_Parts : SubCircuitParts<L6574_net.L6574net>
    {
        /// <summary>
        /// The getter calls m_scProvider on every access instead of caching the result, so each
        /// lambda below reads whichever subcircuit the provider returns at call time.
        /// </summary>
        private L6574net theL6574net { get { return m_scProvider(); } }

        private DynamicCircuitPartInfo m_Lboost;

        public DynamicCircuitPartInfo Lboost { get { return m_Lboost; } }
        
        /// <summary>
        /// The provider is passed to the base constructor, which makes it available here as
        /// m_scProvider. Nothing is calculated in this constructor; it only stores lambdas in
        /// m_parts for later evaluation.
        /// </summary>
        public DriverNET_Parts(SubCircuitParts<L6574net>.theSubcircuit pfcProvider)
            :base(pfcProvider)
        {
            // The IC entry is static because its type and description are fixed and do not depend
            // on any computed value.
            m_parts["IC"] = new StaticCircuitPartInfo("IC", "L6574", "Half Bridge Driver");
            {
                InfoProvider ip = () =>
                {
                    // Csupply is held in microfarads and converted to farads before formatting.
                    // For example, 10 becomes 1E-5 F.
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Csupply * 1E-6, "F");
                };
                m_parts["Csupply"] = new DynamicCircuitPartInfo("Capacitor", ip);
            }
            {
                InfoProvider ip = () =>
                {
                    // Rvb_2 is passed through unscaled, so the net already holds it in ohms. The
                    // same applies to Rvb_1.
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Rvb_2, CircuitPartValueFormatter.Ohm);
                };
                m_parts["Rvb_2"] = new DynamicCircuitPartInfo("Resistor", ip);
            }

            {
                InfoProvider ip = () =>
                {
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Rvb_1, CircuitPartValueFormatter.Ohm);
                };
                m_parts["Rvb_1"] = new DynamicCircuitPartInfo("Resistor", ip);
            }

            {
                InfoProvider ip = () =>
                {
                    // Cvb is held in nanofarads. For example, 47 times 1E-9 gives 4.7E-8 F for the
                    // formatter.
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Cvb * 1E-9, "F");
                };
                m_parts["Cvb"] = new DynamicCircuitPartInfo("Capacitor", ip);
            }

            {
                InfoProvider ip = () =>
                {
                    // Csnub is held in picofarads, so it is scaled by 1E-12. Cf below uses the
                    // same scaling.
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Csnub * 1E-12, "F");
                };
                m_parts["Csnub"] = new DynamicCircuitPartInfo("Capacitor", ip);
            }

            {
                InfoProvider dscrip = () =>
                {
                    // The supply diode is shown exactly as the net returns it, with no unit
                    // formatting.
                    return theL6574net.Dsupply;
                };
                m_parts["Dsupply"] = new DynamicCircuitPartInfo("Diode", dscrip);
            }

            {
                InfoProvider dscrip = () =>
                {
                    // The Zener value is printed raw with a " V" suffix instead of going through
                    // the formatter, so 15 shows as "15 V".
                    return string.Format("{0} V", theL6574net.Dz_vb);
                };
                m_parts["Dz_vb"] = new DynamicCircuitPartInfo("Diode", dscrip);
            }

            {
                InfoProvider dscrip = () =>
                {
                    // Cboot and Cvs are held in nanofarads, like Cvb.
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Cboot * 1E-9, "F");
                };
                m_parts["Cboot"] = new DynamicCircuitPartInfo("Capacitor", dscrip);
            }

            {
                InfoProvider dscrip = () =>
                {
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Cvs * 1E-9, "F");
                };
                m_parts["Cvs"] = new DynamicCircuitPartInfo("Capacitor", dscrip);
            }

            {
                InfoProvider dscrip = () =>
                {
                    // Rpre is held in kilohms and multiplied up to ohms. For example, 4.7 becomes
                    // 4700 before formatting.
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Rpre * 1E+3, CircuitPartValueFormatter.Ohm);
                };
                m_parts["Rpre"] = new DynamicCircuitPartInfo("Resistor", dscrip);
            }

            {
                InfoProvider dscrip = () =>
                {
                    // Rign uses the same kilohm-to-ohm scaling as Rpre.
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Rign * 1E+3, CircuitPartValueFormatter.Ohm);
                };
                m_parts["Rign"] = new DynamicCircuitPartInfo("Resistor", dscrip);
            }

            {
                InfoProvider dscrip = () =>
                {
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Cf * 1E-12, "F");
                };
                m_parts["Cf"] = new DynamicCircuitPartInfo("Capacitor", dscrip);
            }

            {
                InfoProvider dscrip = () =>
                {
                    // Cpre is held in microfarads, like Csupply.
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Cpre * 1E-6, "F");
                };
                m_parts["Cpre"] = new DynamicCircuitPartInfo("Capacitor", dscrip);
            }

            {
                InfoProvider dscrip = () =>
                {
                    // The transistor's description is the name of the selected device object, not
                    // a formatted value.
                    return theL6574net.Q.Name;
                };
                // The second provider supplies the rating text and is passed as the spec argument,
                // so Q is the only entry here with both a description and a spec.
                InfoProvider spec = () =>
                {
                    return theL6574net.PMosRating;
                };
                m_parts["Q"] = new DynamicCircuitPartInfo("PMOS", dscrip, spec);
            }

            {
                InfoProvider dscrip = () =>
                {
                    // Rgh and Rgl are already in ohms, so neither is scaled.
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Rgh, CircuitPartValueFormatter.Ohm);
                };
                m_parts["Rgh"] = new DynamicCircuitPartInfo("Resistor", dscrip);
            }

            {
                InfoProvider dscrip = () =>
                {
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Rgl, CircuitPartValueFormatter.Ohm);
                };
                m_parts["Rgl"] = new DynamicCircuitPartInfo("Resistor", dscrip);
            }

            {
                InfoProvider dscrip = () =>
                {
                    // All the Ren1_* and Ren2_* resistors are held in kilohms and scaled by 1E+3
                    // to ohms.
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Ren1_1 * 1E+3, CircuitPartValueFormatter.Ohm);
                };
                m_parts["Ren1_1"] = new DynamicCircuitPartInfo("Resistor", dscrip);
            }

            {
                InfoProvider dscrip = () =>
                {
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Ren1_2 * 1E+3, CircuitPartValueFormatter.Ohm);
                };
                m_parts["Ren1_2"] = new DynamicCircuitPartInfo("Resistor", dscrip);
            }

            {
                InfoProvider dscrip = () =>
                {
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Ren1_3 * 1E+3, CircuitPartValueFormatter.Ohm);
                };
                m_parts["Ren1_3"] = new DynamicCircuitPartInfo("Resistor", dscrip);
            }

            {
                InfoProvider dscrip = () =>
                {
                    // Cen1 and Cen2 are held in microfarads.
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Cen1 * 1E-6, "F");
                };
                m_parts["Cen1"] = new DynamicCircuitPartInfo("Capacitor", dscrip);
            }

            {
                InfoProvider dscrip = () =>
                {
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Ren2_1 * 1E+3, CircuitPartValueFormatter.Ohm);
                };
                m_parts["Ren2_1"] = new DynamicCircuitPartInfo("Resistor", dscrip);
            }

            {
                InfoProvider dscrip = () =>
                {
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Ren2_2 * 1E+3, CircuitPartValueFormatter.Ohm);
                };
                m_parts["Ren2_2"] = new DynamicCircuitPartInfo("Resistor", dscrip);
            }

            {
                InfoProvider dscrip = () =>
                {
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Ren2_3 * 1E+3, CircuitPartValueFormatter.Ohm);
                };
                m_parts["Ren2_3"] = new DynamicCircuitPartInfo("Resistor", dscrip);
            }

            {
                InfoProvider dscrip = () =>
                {
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Ren2_4 * 1E+3, CircuitPartValueFormatter.Ohm);
                };
                m_parts["Ren2_4"] = new DynamicCircuitPartInfo("Resistor", dscrip);
            }

            {
                InfoProvider dscrip = () =>
                {
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Ren2_5 * 1E+3, CircuitPartValueFormatter.Ohm);
                };
                m_parts["Ren2_5"] = new DynamicCircuitPartInfo("Resistor", dscrip);
            }

            {
                InfoProvider dscrip = () =>
                {
                    return CircuitPartValueFormatter.FormatValue(theL6574net.Cen2 * 1E-6, "F");
                };
                m_parts["Cen2"] = new DynamicCircuitPartInfo("Capacitor", dscrip);
            }

            {
                InfoProvider dscrip = () =>
                {
                    // Like Dsupply, Den2 is returned unformatted.
                    return theL6574net.Den2;
                };
                m_parts["Den2"] = new DynamicCircuitPartInfo("Diode", dscrip);
            }
        }
    }
}
