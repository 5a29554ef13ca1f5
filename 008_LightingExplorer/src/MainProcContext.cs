/*
 * Starts the application and loads the first solution. A subclass supplies two solution factories
 * and an engine name. CreateAndShowSolution builds a solution from the first command-line
 * argument, or from clipboard XML when there are no arguments, then runs the main form on it. File
 * load errors are either rethrown unchanged or wrapped with a prefix, and any exception escaping
 * loading or the form loop ends in a message box. Clipboard text is used only when it is XML with
 * the expected legacy root element; it is rewritten into a Solution element that carries the
 * engine name.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using ProductDefinition;
using LampStage;

namespace LightingExplorer {
    public abstract class MainProcContext {
        /// <summary>
        /// Factory for the command-line path; the overload below takes the Solution element
        /// converted from clipboard text.
        /// </summary>
        protected abstract LightingSolution CreateSolution(string fileName);
        protected abstract LightingSolution CreateSolution(XmlNode xml);
        /// <summary>
        /// Written into the Engine attribute of the Solution element built from legacy clipboard
        /// text.
        /// </summary>
        protected abstract string Engine { get; }
        /// <summary>
        /// Override this if MainFrame is not the right form.
        /// </summary>
        protected virtual Form CreateMainFrame(ILightingSolution iSol) {
            return new MainFrame(iSol);
        }
        /// <param name="args">Command line arguments passed by Main(string[])</param>
        public static void CreateAndShowSolution(string[] args, MainProcContext ctx) {
            // These visual-style settings must be applied before any form is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try {
                LightingSolution sol = ctx.CreateSolution(args);
                // A null solution, for example from unusable clipboard text, ends the program
                // without opening a window or showing an error.
                if (sol != null)
                    Application.Run(ctx.CreateMainFrame(sol));
            } catch (Exception e) {
                // Uses the application's product name as the caption.
                MessageBox.Show(
                    e.Message,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }
        }

        private LightingSolution CreateSolution(string[] args) {
            // Only args[0] is read; any further arguments are ignored.
            if (args.Length == 0)
                return tryFromClipboard();
            else
                return tryFromFile(args);
        }

        private LightingSolution tryFromFile(string[] args) {
            try {
                return CreateSolution(args[0]);
            } catch(UnableToFindLampStageSolution e) {
                throw e;
            } catch(ProductDefinition.BadProductDefinition bp) {
                throw bp;
            } catch(Exception e) {
                throw new Exception(string.Format("Failed to load solution! {0}", e.Message));
            }
        }

        private LightingSolution tryFromClipboard() {
            // Clipboard.GetText returns an empty string when the clipboard holds no text, and that
            // yields null here.
            XmlNode xml = xmlSolutionFrom_LegacyString(Clipboard.GetText(), Engine);
            try {
                // Besides UnableToFindLampStageSolution, any exception from the factory is
                // swallowed and the method returns null.
                return (xml != null) ? CreateSolution(xml) : null;
            } catch(UnableToFindLampStageSolution e) {
                throw e;
            } catch {
            }
            return null;
        }
        #region //-# Legacy string support
        /**
        * This is help compatible with old lamp and ballast descriptions in the form of:
        * BallastSpecTag'[hf | hb | ce ]'FrequencyInHz'LampPower'InputVoltage'LampWattage'ManufacturerTag's'myProductTag '
        */
        private static XmlNode xmlSolutionFrom_LegacyString(string str, string engine) {
            // Example: <BallstSpec a="1"><Lamp/><Tag>X</Tag></BallstSpec> becomes <Solution
            // Engine="..."><BallastSpec
            // a="1"><Lamp/></BallastSpec><DesignData><Implementation>X</Implementation></DesignData></Solution>.
            if (!string.IsNullOrEmpty(str)) {
                try {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(str);
                    if (doc.DocumentElement.Name == "BallstSpec") {
                        XmlElement spec = doc.DocumentElement;
                        // An XmlDocument holds only one document element, so the old root is
                        // detached before the new Solution root is appended.
                        doc.RemoveChild(spec);
                        XmlElement sol = doc.CreateElement("Solution");
                        sol.SetAttribute("Engine", engine);
                        XmlElement ballast = doc.CreateElement("BallastSpec");
                        foreach (XmlAttribute xa in spec.Attributes)
                            ballast.SetAttribute(xa.Name, xa.Value);
                        // If there is no Lamp child, Clone is called on null and throws; the empty
                        // catch below then makes the result null.
                        ballast.AppendChild(spec.SelectSingleNode("Lamp").Clone());
                        sol.AppendChild(ballast);
                        doc.AppendChild(sol);
                        XmlNode tagN = spec.SelectSingleNode("Tag");
                        if (tagN != null) {
                            XmlElement designData = doc.CreateElement("DesignData");
                            sol.AppendChild(designData);
                            XmlElement impl = doc.CreateElement("Implementation");
                            impl.InnerText = tagN.InnerText;
                            impl.InnerText = tagN.InnerText;
                            designData.AppendChild(impl);
                        }
                        return doc.DocumentElement;
                    }
                } catch {
                }
            }
            // Reached for empty text, text that is not XML, any other root element name, or an
            // exception during conversion.
            return null;
        }
        #endregion
    }
}
