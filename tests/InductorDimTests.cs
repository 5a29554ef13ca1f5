using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using InductorDim;
using Xunit;

namespace Tests
{
    public class InductorDimTests
    {
        [Fact]
        public void DesignPicksSmallestCoreThatFitsAndGivesWinding()
        {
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

            design.Core = big;

            Assert.False(design.AutoSelection);
            Assert.Same(big, design.Core);
            Assert.Equal((int)(1E06 * 1.7 * 0.269 / (250 * big.Ae)), design.N1);
        }

        [Fact]
        public void FormRejectsBmaxAboveCoreSaturationAndClearsTurnsWithoutCore()
        {
            using (InductorForm form = new InductorForm(new InductorDesign(1.7, 0.269, 0.11, 100.0)))
            {
                form.Show();
                TextBox bmax = Field<TextBox>(form, "Bmax_box");
                TextBox turns = Field<TextBox>(form, "PrimaryTN_textBox");
                Assert.Equal("91", turns.Text);

                bmax.Text = "400";
                CancelEventArgs args = new CancelEventArgs();
                typeof(InductorForm).GetMethod("Bmax_box_Validating", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { bmax, args });
                Assert.True(args.Cancel);

                // A loss budget and Bmax so low that no core qualifies leave no turn count on screen.
                bmax.Text = "1";
                Field<TextBox>(form, "Pcu_box").Text = "0.01";
                typeof(InductorForm).GetMethod("On_Input_Validated", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { bmax, System.EventArgs.Empty });
                Assert.Null(form.Ind.Core);
                Assert.Equal("", turns.Text);
                Assert.False(Field<Button>(form, "btnOK").Enabled);
            }
        }

        internal static T Field<T>(object owner, string name)
        {
            for (System.Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(owner);
            }
            throw new System.MissingFieldException(name);
        }
    }
}
