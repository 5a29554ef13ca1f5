/*
 * Checks the L6574 engine end to end on the example solution file: loading through the engine's
 * start path, the part values in the bill of materials, a save and reopen, a refinement warning
 * and two refused inputs. Start calls the engine's private start methods by reflection and
 * rethrows the real exception, so tests can assert on the engine's own exception types. Example,
 * Value, Start and SavedReopensSame are shared with the other engines' test classes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Bom_Schematic;
using DaldeNia;
using LampStage;
using LightingExplorer;
using ProductDefinition;
using Xunit;

namespace Tests
{
    public class L6574Tests
    {
        internal static string Example(string name)
        {
            // Example files sit two directories above the test binaries' folder.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", name);
        }

        internal static string Value(ILightingSolution sol, string part)
        {
            // Single throws when no part, or more than one part, has the name, so each lookup also
            // asserts that the part name is unique.
            return sol.BomItems.Single(p => p.Name == part).Info.Value;
        }

        /// <summary>
        /// Runs the engine's own start path (MainProcContext) short of its message box.
        /// </summary>
        internal static LightingSolution Start(MainProcContext program, string method, params object[] args)
        {
            try
            {
                // Only the first matching method is searched, on MainProcContext itself, as a
                // non-public instance method.
                return (LightingSolution)typeof(MainProcContext).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(program, args);
            }
            catch (TargetInvocationException e)
            {
                // Unwrapping lets Assert.Throws see BadProductDefinition or Exception rather than
                // the reflection wrapper.
                throw e.InnerException;
            }
        }

        [Fact]
        public void ExampleLoadsAllStagesAndMapsPartValues()
        {
            // The file array is wrapped in an outer object[] so it reaches the method as one
            // string[] argument; passed bare, array covariance would spread its strings over
            // params as separate arguments.
            LightingSolution sol = Start(new Program(), "tryFromFile", new object[] { new[] { Example("example-L6574.sld") } });
            LampStage_SingleCapacitor lamp = UI.Field<LampStage_SingleCapacitor>(sol, "m_lampStage");

            Assert.Equal("L6574 IC based Lighting Solution", sol.Title);
            Assert.EndsWith("schematic.wmf", sol.ImageFile);
            Assert.Equal(57, sol.BomItems.Count());
            // The expected text comes from the same formatter in millihenry, so the bill of
            // materials must use that scale and unit.
            Assert.Equal(CircuitPartValueFormatter.FormatValue(lamp.theSolution.L, CircuitPartValueFormatter.scale.milli, "H"), Value(sol, "L"));
            Assert.EndsWith(" mH", Value(sol, "Lboost"));
            Assert.Equal("L6574", Value(sol, "L6574"));
            Assert.Equal("Fuse", sol.BomItems.Single(p => p.Name == "F1").Info.Category);
            Assert.NotEqual("", Value(sol, "Rign"));
            Assert.Equal(Value(sol, "Qh"), Value(sol, "Ql"));
            Assert.Contains(PMos.PmosDB.SortedPMos, q => q.Name == Value(sol, "Q1"));
            Assert.True(lamp.Iq_rms > 0);
            Assert.Single(sol.DocItems);
            // A solution just loaded from file has no unsaved changes.
            Assert.True(sol.Dirty == false && sol.iInputStage is IHasInductor && sol.iLampStage is ILampStage);
        }

        /// <summary>
        /// Saves the example's solution and opens the file again: the design data and a part value
        /// come back the same.
        /// </summary>
        internal static void SavedReopensSame(Func<string, LightingSolution> open, string example, string part)
        {
            LightingSolution sol = open(Example(example));
            // GetTempFileName creates an empty file, which SaveToFile then overwrites.
            string file = Path.GetTempFileName();
            Assert.True(sol.SaveToFile(file));

            LightingSolution again = open(file);

            Assert.Equal(sol.Engine, LightingSolution.GetSolutionEngine(file));
            // The design data is compared as XML text, so attribute order and number formatting
            // must survive the round trip too.
            Assert.Equal(sol.Save().SelectSingleNode("DesignData").OuterXml, again.Save().SelectSingleNode("DesignData").OuterXml);
            Assert.Equal(Value(sol, part), Value(again, part));
        }

        [Fact]
        public void SavedSolutionReopensWithSameDesign()
        {
            SavedReopensSame(file => new L6574Solution(file), "example-L6574.sld", "L");
        }

        [Fact]
        public void RefinementWarnsWhenChosenDeviceHasNoOperatingPoint()
        {
            L6574Solution sol = new L6574Solution(Example("example-L6574.sld"));
            // The form is built on the solution's private L6574net member.
            using (L6574_net.L6574net_RefinementsForm form = new L6574_net.L6574net_RefinementsForm(UI.Field<L6574_net.L6574net>(sol, "m_theL6574net")))
            {
                form.Show();
                // Auto selection is turned off, so the check runs against the device already
                // chosen.
                UI.Field<CheckBox>(form, "chkAutoSelect").Checked = false;

                // The box accepts 129, so the warning appears on the device label and not on the
                // text box.
                Assert.True(UI.Enter(UI.Field<TextBox>(form, "txtTa"), "129"));

                Assert.StartsWith("Selected device is not suitable.", UI.Field<ErrorProvider>(form, "errorProvider1").GetError(UI.Field<Label>(form, "labelPmos")));
            }
        }

        [Fact]
        public void NonPfcSpecAndNonXmlFileAreRefused()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, File.ReadAllText(Example("example-L6574.sld")).Replace("PFC=\"true\"", "PFC=\"false\""));
            // The PFC flag is flipped in a copy of the example, and the engine refuses the changed
            // spec.
            BadProductDefinition bad = Assert.Throws<BadProductDefinition>(() => Start(new Program(), "tryFromFile", new object[] { new[] { file } }));
            Assert.Contains("This L6574 Engine can only provide PFC based solutions.", bad.Message);

            File.WriteAllText(file, "not xml");
            // Assert.Throws matches the exact type, so text that is not XML must surface as a
            // plain Exception, not a subclass.
            Exception e = Assert.Throws<Exception>(() => Start(new Program(), "tryFromFile", new object[] { new[] { file } }));
            Assert.StartsWith("Failed to load solution! ", e.Message);
        }
    }
}
