/*
 * Checks the parts shared by the engines: the engine name read from each example file, and a new
 * design spec copied through the clipboard, which all three engines load the same way. Each
 * engine's solution must record that engine's executable name when saved.
 */
using System.Windows.Forms;
using LightingExplorer;
using Swf_Loader;
using Xunit;

namespace Tests
{
    public class SolbeVelTests
    {
        [Fact]
        public void EachExampleNamesItsEngine()
        {
            Assert.Equal("L6574.exe", LightingSolution.GetSolutionEngine(L6574Tests.Example("example-L6574.sld")));
            Assert.Equal("L6569.exe", LightingSolution.GetSolutionEngine(L6574Tests.Example("example-L6569-PFC.sld")));
            Assert.Equal("L6569.exe", LightingSolution.GetSolutionEngine(L6574Tests.Example("example-L6569-Euro.sld")));
            Assert.Equal("L6585.exe", LightingSolution.GetSolutionEngine(L6574Tests.Example("example-L6585.sld")));
            // A file that is not a solution names no engine and gives null.
            Assert.Null(LightingSolution.GetSolutionEngine(L6574Tests.Example("README.md")));
        }

        [Fact]
        public void NewDesignSpecLoadsInEveryEngine()
        {
            string spec;
            // The main window supplies the text of a new design spec and is disposed right after.
            using (MainGUI gui = new MainGUI())
            {
                spec = gui.SpecText;
            }
            Clipboard.SetText(spec);

            // The two arrays are parallel: engines[i] must save exeNames[i].
            MainProcContext[] engines = { new NormeLio.Program(), new DaldeNia.Program(), new WeldeLor.Program() };
            string[] exeNames = { "L6569.exe", "L6574.exe", "L6585.exe" };
            for (int i = 0; i < engines.Length; i++)
            {
                // A solution taken from the clipboard has no file name and counts as unsaved.
                LightingSolution sol = L6574Tests.Start(engines[i], "tryFromClipboard");
                Assert.Equal("T5 HO 54W", sol.theProduct.Lamp.Name);
                Assert.Equal(167, sol.theProduct.Lamp.Vrun);
                Assert.True(sol.theProduct.UsePFC);
                Assert.Null(sol.FileName);
                Assert.True(sol.Dirty);
                Assert.NotEmpty(sol.BomItems);
                Assert.Equal(exeNames[i], sol.Save().Attributes["Engine"].Value);
            }
        }
    }
}
