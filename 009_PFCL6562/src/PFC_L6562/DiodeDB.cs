/*
 * Provides a fixed table of four diode entries that other code picks from.
 */
namespace PFC_L6562
{
    public class DiodeDB
    {
        /// <summary>
        /// The constructor does nothing because items is static. items is a public, non-readonly
        /// array of mutable Diode objects, so any change to an entry is seen by every reader.
        /// </summary>
        public DiodeDB()
        { 
        }

        // Diode database
        public static Diode[] items = new Diode[4]{new Diode("Custom", 600, 1, 1.0, 0.2, 0.05e-6),
                                                   new Diode("STTH1L06", 600, 1, 0.89, 0.165, 0.05e-6),
                                                   new Diode("STTH2R06", 600, 2, 0.89, 0.08, 0.1e-6),
                                                   new Diode("STTH3L06", 600, 3, 0.89, 0.055, 0.1e-6)
                                                  };
    }
}
