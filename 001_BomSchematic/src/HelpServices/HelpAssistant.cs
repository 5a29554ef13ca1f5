using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace HelpServices
{
    /// <summary>
    /// Help pages, About box and splash window of the suite. The pages are in the help folder
    /// beside the programs; a topic is a path inside it, with an optional anchor.
    /// </summary>
    public static class HelpAssistant
    {
        public static void AssociateHelp(Control c)
        {
            AssociateHelp(c, "index.htm");
        }

        public static void AssociateHelp(Control c, string topic)
        {
            c.HelpRequested += delegate(object sender, HelpEventArgs e)
            {
                Help.ShowHelp(c, TopicUrl(topic));
                e.Handled = true;
            };
        }

        /// <summary>
        /// "sources/x.htm#Simulation" gives file:///&lt;programs&gt;/help/sources/x.htm#Simulation.
        /// </summary>
        public static string TopicUrl(string topic)
        {
            string[] parts = topic.Split('#');
            string folder = Path.Combine(Path.GetDirectoryName(typeof(HelpAssistant).Assembly.Location), "help");
            return new Uri(Path.Combine(folder, parts[0])).AbsoluteUri + (parts.Length > 1 ? "#" + parts[1] : "");
        }

        public static void ShowAbout()
        {
            MessageBox.Show(string.Format("{0}{1}Version {2}", Application.ProductName, Environment.NewLine, Application.ProductVersion),
                "About " + Application.ProductName);
        }

        /// <summary>
        /// Shows the product name for two seconds; it closes from the message loop, so the start
        /// goes on at once.
        /// </summary>
        public static void ShowSplash()
        {
            Form splash = new Form();
            splash.FormBorderStyle = FormBorderStyle.None;
            splash.StartPosition = FormStartPosition.CenterScreen;
            splash.ShowInTaskbar = false;
            splash.TopMost = true;
            splash.Size = new Size(360, 120);
            splash.BackColor = Color.White;
            Label title = new Label();
            title.Dock = DockStyle.Fill;
            title.TextAlign = ContentAlignment.MiddleCenter;
            title.Font = new Font(title.Font.FontFamily, 16f);
            title.Text = Application.ProductName;
            splash.Controls.Add(title);
            Timer timer = new Timer();
            timer.Interval = 2000;
            timer.Tick += delegate { timer.Stop(); splash.Close(); };
            splash.Show();
            timer.Start();
        }
    }
}
