/*
 * Checks InductorDesign core selection, the effect of a core set by hand on turns and saving, and
 * the input checks of InductorForm. Each test starts from the same design arguments (1.7, 0.269,
 * 0.11, 100.0), so the expected core, turns and wire gauge are tied to them.
 */
using System.Windows.Forms;
using System.Xml;
using InductorDim;
using Xunit;

namespace Tests
{
    public class InductorDimTests
    {
        [Fact]
        public void DesignPicksSmallestCoreThatFitsAndGivesWinding()
        {
            // Expected automatic result: core E16/8/5, 91 turns, gap 0.12 after rounding to two
            // decimals, AWG 27, and a winding area no larger than Aw_Max.
            InductorDesign design = new InductorDesign(1.7, 0.269, 0.11, 100.0);

            Assert.True(design.AutoSelection);
            Assert.Equal("E16/8/5", design.Core.Name);
            Assert.Equal(91, design.N1);
            Assert.Equal(0.12, System.Math.Round(design.lg, 2));
            Assert.Equal(27, design.Winding.AWG);
            Assert.True(design.Winding.Aw <= design.Aw_Max);
        }

        [Fact]
        public void ManualCoreSwitchesOffAutoSelectionAndChangesTurns()
        {
            InductorDesign design = new InductorDesign(1.7, 0.269, 0.11, 100.0);
            FerriteCore big = FerriteDB.GetFerriteList("E").Find(c => c.Name == "E42/21/20");

            // Assigning Core switches AutoSelection off, and N1 is recomputed from the new core's
            // Ae, with the (int) cast truncating any fraction.
            design.Core = big;

            Assert.False(design.AutoSelection);
            Assert.Same(big, design.Core);
            Assert.Equal((int)(1E06 * 1.7 * 0.269 / (250 * big.Ae)), design.N1);

            // A manual design with no core saves without one.
            design.Core = null;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<DesignData/>");
            // Save adds an InductorDesign element under the node it is given; with Core null the
            // test expects AutoSelection="false" and no Core attribute.
            design.Save(doc.DocumentElement);
            Assert.Equal("false", doc.SelectSingleNode("//InductorDesign/@AutoSelection").Value);
            Assert.Null(doc.SelectSingleNode("//InductorDesign/@Core"));
        }

        [Fact]
        public void FormRejectsBmaxAboveCoreSaturationAndClearsTurnsWithoutCore()
        {
            using (InductorForm form = new InductorForm(new InductorDesign(1.7, 0.269, 0.11, 100.0)))
            {
                form.Show();
                TextBox bmax = UI.Field<TextBox>(form, "Bmax_box");
                TextBox turns = UI.Field<TextBox>(form, "PrimaryTN_textBox");
                Assert.Equal("91", turns.Text);

                // The test expects a Bmax entry of 400 to be refused.
                Assert.False(UI.Enter(bmax, "400"));

                // A loss budget and Bmax so low that no core qualifies leave no turn count on screen.
                UI.Field<TextBox>(form, "Pcu_box").Text = "0.01";
                Assert.True(UI.Enter(bmax, "1"));
                Assert.Null(form.Ind.Core);
                Assert.Equal("", turns.Text);
                // Without a core, the OK button is disabled, so the form cannot be closed with a
                // design that has no turns.
                Assert.False(UI.Field<Button>(form, "btnOK").Enabled);
            }
        }
    }
}
