using System;
using System.Windows.Forms;

namespace LightingAssistantHtmlBrowser
{
    /// <summary>
    /// MDI child that shows a local document of the solution.
    /// </summary>
    public class HtmlBrowser : Form
    {
        private WebBrowser m_browser = new WebBrowser();

        public HtmlBrowser()
        {
            m_browser.Dock = DockStyle.Fill;
            Controls.Add(m_browser);
            ClientSize = new System.Drawing.Size(640, 480);
        }

        public void NavigateToUrl(string url)
        {
            m_browser.Navigate(new Uri(url));
        }
    }
}
