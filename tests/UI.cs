using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Reaches the private controls and handlers of the forms, as a user's click would.
    /// </summary>
    static class UI
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        public static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null) return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        public static object Invoke(object target, string method, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, Any);
                if (m != null) return m.Invoke(target, args);
            }
            throw new MissingMethodException(method);
        }

        /// <summary>
        /// Answers the next dialog of type T that the code under test shows modally: the answer
        /// runs on it, then it closes with OK.
        /// </summary>
        public static void AnswerModal<T>(Action<T> answer) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                answer(form);
                form.DialogResult = DialogResult.OK;
            };
            timer.Start();
        }

        /// <summary>
        /// Types text into a box and leaves it: returns false when the form refuses the value.
        /// </summary>
        public static bool Enter(TextBox box, string text)
        {
            box.Text = text;
            CancelEventArgs e = new CancelEventArgs();
            Invoke(box, "OnValidating", e);
            if (!e.Cancel) Invoke(box, "OnValidated", EventArgs.Empty);
            return !e.Cancel;
        }

        /// <summary>
        /// The value control in the table row of the label with this caption.
        /// </summary>
        public static T Beside<T>(Control root, string caption) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                TableLayoutPanel table = c.Parent as TableLayoutPanel;
                if (table != null && c is Label && c.Text == caption)
                    return (T)table.GetControlFromPosition(1, table.GetRow(c));
                T found = Beside<T>(c, caption);
                if (found != null) return found;
            }
            return null;
        }
    }
}
