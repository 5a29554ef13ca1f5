/*
 * Checks the Bom_Schematic parts list, the schematic viewer, its help topic, live part values and
 * value formatting. Most tests reach private fields and handlers by name, such as "m_list",
 * "ToHighLight" or "Draw", so renaming those members breaks the tests. Parts() supplies a shared
 * fixture: a capacitor with fixed value and rating, a resistor whose value comes from a delegate,
 * and an IC with no position. The view tests show real forms and depend on a display being
 * available.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Bom_Schematic;
using Xunit;

namespace Tests
{
    public class BomSchematicTests
    {
        /// <summary>
        /// IC1 gets no Point, and the schematic test expects highlighting IC1 to leave ToHighLight
        /// null, so only parts with a placement can be highlighted.
        /// </summary>
        static List<ICircuitPart> Parts()
        {
            return new List<ICircuitPart>
            {
                new CircuitPart("Cin", new StaticCircuitPartInfo("Capacitor", "10 uF", "400 V"), new Point(120, 45)),
                new CircuitPart("R1", new DynamicCircuitPartInfo("Resistor", () => "100 kΩ"), new Point(300, 200)),
                new CircuitPart("IC1", new StaticCircuitPartInfo("IC", "IC1", ""))
            };
        }

        [Fact]
        public void BomListsPartsInOrderAndRaisesClickOnRefWithName()
        {
            using (BOM bom = new BOM("T5 HO 54W"))
            {
                bom.Parts = Parts();
                bom.Show();
                ListView list = UI.Field<ListView>(bom, "m_list");
                Assert.Contains("T5 HO 54W", bom.Text);
                // Rows follow the order of Parts(), so row 1 is R1; its four columns are name,
                // type, the provider's "100 kΩ" and an empty rating, because a
                // DynamicCircuitPartInfo built without one reports "".
                Assert.Equal(3, list.Items.Count);
                Assert.Equal(new[] { "R1", "Resistor", "100 kΩ", "" },
                    new[] { list.Items[1].SubItems[0].Text, list.Items[1].SubItems[1].Text, list.Items[1].SubItems[2].Text, list.Items[1].SubItems[3].Text });

                object clicked = null;
                bom.ClickOnRef += (sender, e) => clicked = sender;
                // The click point is 5 pixels in from the left edge of row 1 and halfway down it,
                // so it falls in R1's reference column.
                Rectangle r = list.Items[1].Bounds;
                UI.Invoke(bom, "m_list_MouseClick", list, new MouseEventArgs(MouseButtons.Left, 1, r.X + 5, r.Y + r.Height / 2, 0));
                // The sender of ClickOnRef is the reference string itself, not the BOM form.
                Assert.Equal("R1", clicked);
            }
        }

        [Fact]
        public void SchematicViewFitsZoomsAndHighlightsPlacedPart()
        {
            using (SchematicView view = new SchematicView())
            {
                // blank.wmf is read from a data folder beside the test binaries, so the file has
                // to be copied to the output directory.
                view.Schematic = new Metafile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "blank.wmf"));
                view.Parts = Parts();
                view.Size = new Size(500, 400);
                view.Show();
                // Pumping messages lets the shown form lay out its controls, so the viewer has its
                // final size before Fit is measured.
                Application.DoEvents();
                CircuitViewer viewer = UI.Field<CircuitViewer>(view, "SchematicCtrl");

                viewer.Fit();
                float fitted = viewer.Zoom;
                // Fit scales the schematic down in this 500 by 400 view: the zoom stays below 1
                // and the scaled width is no wider than the viewer.
                Assert.True(fitted < 1f);
                Assert.True(viewer.Schematic.Width * fitted <= viewer.Width);
                viewer.ZoomArround(true, new Point(100, 100));
                // One zoom-in step multiplies the zoom by 1.5, for example 0.4 becomes 0.6,
                // compared to four decimals.
                Assert.Equal(fitted * 1.5f, viewer.Zoom, 4);

                view.HighLightPart("IC1");
                Assert.Null(UI.Field<ICircuitPart>(viewer, "ToHighLight"));
                view.HighLightPart("R1");
                Assert.Equal("R1", UI.Field<ICircuitPart>(viewer, "ToHighLight").Name);
                // Highlighting a placed part starts the blink timer.
                Assert.True(UI.Field<System.Windows.Forms.Timer>(viewer, "m_blinkLabelTimer").Enabled);
            }
        }

        [Fact]
        public void ZoomedSchematicIsDrawnAtZoomSizeAndSelectionWithoutAreaStaysWhereDrawn()
        {
            // A 100 by 80 black image is drawn onto a 400 by 300 white bitmap after one zoom-in;
            // the test expects 100 × 1.5 = 150 dark pixels along row 150, within two pixels either
            // way.
            using (CircuitViewer viewer = new CircuitViewer())
            using (Bitmap image = new Bitmap(100, 80))
            using (Bitmap screen = new Bitmap(400, 300))
            {
                using (Graphics g = Graphics.FromImage(image)) g.Clear(Color.Black);
                viewer.Size = screen.Size;
                viewer.Schematic = image;
                viewer.Parts = new List<ICircuitPart>();
                viewer.ZoomArround(true, new Point(10, 10));
                using (Graphics g = Graphics.FromImage(screen))
                {
                    g.Clear(Color.White);
                    // Draw is called directly with the bitmap's Graphics, so the rendering is
                    // checked without any window painting.
                    UI.Invoke(viewer, "Draw", g);
                }
                int black = 0;
                for (int x = 0; x < screen.Width; x++)
                    if (screen.GetPixel(x, 150).R < 128) black++;
                Assert.InRange(black, 148, 152);
            }

            // With no valid area set, the drawn rectangle is kept as it is, only its aspect fitted.
            Type selectorType = typeof(CircuitViewer).Assembly.GetType("Bom_Schematic.RectSelector");
            object selector = Activator.CreateInstance(selectorType, new object[] { null });
            selectorType.GetProperty("AspectRatio").SetValue(selector, 2.0);
            selectorType.GetField("m_startPt", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(selector, new Point(50, 40));
            selectorType.GetField("m_curPt", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(selector, new Point(150, 90));
            // The drag from (50, 40) to (150, 90) is 100 wide and 50 high, a ratio of 2 that
            // already equals AspectRatio, so the rectangle comes back unchanged.
            Assert.Equal(new Rectangle(50, 40, 100, 50), selectorType.GetProperty("Rect").GetValue(selector));
        }

        [Fact]
        public void HelpRequestOnFormOpensItsTopicInHelpFolder()
        {
            // Two temporary files: the shell script writes its arguments into record, and
            // MONO_HELP_VIEWER points at the script, so the test expects the topic URL to appear
            // in record.
            string record = Path.GetTempFileName();
            string script = Path.GetTempFileName();
            File.WriteAllText(script, "#!/bin/sh\necho \"$@\" > " + record + "\n");
            // The script must be executable before it is used, so the test waits for chmod to
            // finish.
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", script);
            try
            {
                using (SchematicView view = new SchematicView())
                {
                    UI.Invoke(view, "OnHelpRequested", new HelpEventArgs(Point.Empty));
                }
                // Polls up to 50 times at 100 ms, about five seconds, while record is still empty,
                // because the viewer runs as a separate process.
                for (int i = 0; i < 50 && new FileInfo(record).Length == 0; i++) Thread.Sleep(100);
                string url = File.ReadAllText(record).Trim();
                Assert.EndsWith("/help/sources/Help_Schematic.htm", url);
                // The URL has to name an existing local file under the help folder, not just end
                // with the right path.
                Assert.True(File.Exists(new Uri(url).LocalPath));
            }
            finally
            {
                // Cleared in finally so later tests do not run the recording script as their help
                // viewer.
                Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null);
            }
        }

        [Fact]
        public void DynamicInfoReadsProvidersOnEveryRead()
        {
            int calls = 0;
            // The provider counts its calls, so reading "1" and then "2" shows that Value calls it
            // on every read and never caches.
            DynamicCircuitPartInfo info = new DynamicCircuitPartInfo("Capacitor", () => (++calls).ToString());
            Assert.Equal("1", info.Value);
            Assert.Equal("2", info.Value);
            Assert.Equal("", info.Rating);

            ICircuitPartInfo changed = null;
            info.ValueChanged += sender => changed = sender;
            // Setting ValueProvider raises ValueChanged with the info object itself as sender, and
            // later reads use the new provider.
            info.ValueProvider = () => "4.7 nF";
            Assert.Same(info, changed);
            Assert.Equal("4.7 nF", info.Value);
        }

        [Fact]
        public void ValueFormatterScalesAndPicksPrefixBelowThousand()
        {
            // 0.0017 with the milli scale gives 1.7 and the prefix m; an empty unit, as in the
            // kilo case, leaves only "k".
            Assert.Equal("1.7 mH", CircuitPartValueFormatter.FormatValue(0.0017, CircuitPartValueFormatter.scale.milli, "H"));
            Assert.Equal("47 μF", CircuitPartValueFormatter.FormatValue(47e-6, CircuitPartValueFormatter.scale.micro, "F"));
            Assert.Equal("6.8 nF", CircuitPartValueFormatter.FormatValue(6.8e-9, CircuitPartValueFormatter.scale.nano, "F"));
            Assert.Equal("4.7 k", CircuitPartValueFormatter.FormatValue(4700, CircuitPartValueFormatter.scale.kilo, ""));
            // The overload without a scale chooses the prefix itself: 4700 with the Ohm unit
            // becomes "4.7 kΩ".
            Assert.Equal("4.7 kΩ", CircuitPartValueFormatter.FormatValue(4700, CircuitPartValueFormatter.Ohm));
            // 999.6 rounds to 1000, so the next prefix is taken.
            Assert.Equal("0.9996 kV", CircuitPartValueFormatter.FormatValue(999.6, "V"));
        }
    }
}
