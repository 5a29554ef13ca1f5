/*
 * Shows a grid of solutions, indexed by row l and column c, as an HTML page in an embedded web
 * browser. FillTable loads Full.htm from a folder next to the executable, passing the grid size in
 * the query string. When a page named SolutionSelection.htm finishes loading, the handler fills
 * its "Matrix" frame with labels and cells, gives each a CSS class and hooks mouse events.
 * Hovering a cell plots that solution through the PlotSolution delegate, and leaving it starts a
 * timer that plots the selected one again. Clicking a cell sets SelectedPos and sets DialogResult
 * to OK.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Reflection;

namespace LampStage
{
	public class SolutionSelectorForm : Form
	{
      /// <summary>
      /// The solution grid that supplies labels, cells and the recommended, minimum and selected
      /// positions, and that receives the click selection.
      /// </summary>
      LampStageSolutions m_mtx = null;
      PlotSolution ShowSolutionData;
      /// <summary>
      /// Throws ArgumentNullException for a null matrix; the plot delegate is not checked, and
      /// every later plot call goes through it.
      /// </summary>
      public SolutionSelectorForm(LampStageSolutions aSolutionMatrix, PlotSolution plot)
			{
         ShowSolutionData = plot;
				m_mtx = aSolutionMatrix;
				if (m_mtx == null)
				{
					throw new ArgumentNullException();
				}

				InitializeComponent();
			}

			/// <summary>
			/// Cancels the caption help button's default action and sends an F1 keystroke with
			/// focus on helpButton instead.
			/// </summary>
			private void SolutionSelectorForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
			{
				e.Cancel = true;
				helpButton.Focus();
				SendKeys.Send("{F1}");
			}

			/// <summary>
			/// Attached to the page's "onhelp" events so that help requested inside the browser
			/// also becomes F1 on helpButton.
			/// </summary>
			private void webBrowserControl_onHelp(object sender, System.EventArgs e)
			{
				helpButton.Focus();
				SendKeys.Send("{F1}");
			}



      /// <summary>
      /// Builds "&lt;exe folder&gt;\&lt;exe name&gt;_files\&lt;fileName&gt;". For example,
      /// C:\App\LampStage.exe with "Full.htm" gives C:\App\LampStage_files\Full.htm. Returns an
      /// empty string if no assembly is found.
      /// </summary>
      private static string ContentFilePath(string fileName)
      {
        Assembly thisExe = Assembly.GetAssembly(Type.GetType("LampStage.SolutionSelectorForm"));
        if (thisExe != null)
        {
          string exeName = System.IO.Path.GetFileNameWithoutExtension(thisExe.Location);
          string folder = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(thisExe.Location), exeName + "_files");
          string path = System.IO.Path.Combine(folder, fileName);
          return path;
        }
        return "";
      }

      public void FillTable()
      {
        // XmlConvert writes the numbers in an invariant format, so the query does not depend on
        // the user's culture.
        string lh = string.Format("?cWidth={0}&lHeight={1}", XmlConvert.ToString(m_mtx.Width), XmlConvert.ToString(m_mtx.Height));

        string fileName = ContentFilePath("Full.htm");

        UriBuilder builder = new UriBuilder("file", "", 0, fileName, lh);

        m_htmlControl.Navigate(new Uri(builder.ToString(), true));
      }

      HtmlWindow m_matrix;

      private void m_htmlControl_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
      {
        // Skips completions that have no document or body yet.
        if ((m_htmlControl.Document == null) || (m_htmlControl.Document.Body == null))
          return;

        // DocumentCompleted fires for each loaded page and frame; only this page is filled, so
        // other completions are ignored.
        if (Path.GetFileName(e.Url.AbsolutePath) == "SolutionSelection.htm")
        {
          m_matrix = m_htmlControl.Document.Window.Frames["Matrix"];
          HtmlDocument matrix = m_matrix.Document;
          
          m_htmlControl.Document.Window.Frames["Matrix"].Document.AttachEventHandler("onhelp", webBrowserControl_onHelp);
          m_htmlControl.Document.Window.Frames["Legend"].Document.AttachEventHandler("onhelp", webBrowserControl_onHelp);
          m_htmlControl.Document.AttachEventHandler("onhelp", webBrowserControl_onHelp);

          HtmlElement l;
          for (int cIndex = 0; cIndex < m_mtx.Width; cIndex++)
          {
            l = matrix.GetElementById(cLabel_id(cIndex));
            if (l != null)
            {
              // Shows C scaled by 1E+09 without rounding. For example, 2.2E-08 shows as 22.
              l.InnerText = (m_mtx.C(cIndex) * 1E+09).ToString();
              // Classes are joined with spaces, so a label that is selected and minimum but not
              // recommended gets " Selected MinFreq". A label with no class is left unset.
              string className = "";
              if (cIndex == m_mtx.RecommendedPos.X)
                className += "Recommended";
              if (cIndex == m_mtx.SelectedPos.X)
                className += " Selected";
              if (cIndex == m_mtx.MinPos.X)
                className += " MinFreq";
              if (!String.IsNullOrEmpty(className))
                l.SetAttribute("className", className);
            }
          }
          for (int lIndex = 0; lIndex < m_mtx.Height; lIndex++)
          {
            l = matrix.GetElementById(lLabel_id(lIndex));
            if (l != null)
            {
              // Shows L scaled by 1000 and rounded to one decimal. For example, 0.0047 shows as
              // 4.7.
              l.InnerText = Math.Round(m_mtx.L(lIndex) * 1000, 1).ToString();
              string className = "";
              if (lIndex == m_mtx.RecommendedPos.Y)
                className += "Recommended";
              if (lIndex == m_mtx.SelectedPos.Y)
                className += " Selected";
              if (lIndex == m_mtx.MinPos.Y)
                className += " MinFreq";
              if (!String.IsNullOrEmpty(className))
                l.SetAttribute("className", className);
            }
          }
          for (int lIndex = 0; lIndex < m_mtx.Height; lIndex++)
          {
            for (int cIndex = 0; cIndex < m_mtx.Width; cIndex++)
            {
              // A null cell is skipped, so its element keeps whatever the page gave it.
              Solution s = m_mtx[lIndex, cIndex];
              if (s != null)
              {
                l = matrix.GetElementById(Cell_id(lIndex, cIndex));
                if (l != null)
                {
                  {
                    // These attributes let the mouse handlers map an element back to its grid
                    // indexes.
                    l.SetAttribute("lIdx", lIndex.ToString());
                    l.SetAttribute("cIdx", cIndex.ToString());
                    string className = "Solution";
                    if ((s.Frun > s.Fign))
                      className += " BadSolution";
                    if (m_mtx.IsRasonable(s))
                      className += " Rasonable";

                    // Recommended wins over MinFreq when one solution is both.
                    if (object.ReferenceEquals(s, m_mtx.Recommended))
                      className += " Recommended";
                    else if (object.ReferenceEquals(s, m_mtx.Min))
                      className += " MinFreq";

                    l.SetAttribute("className", className);
                    
                    // orgClassName keeps the class without " Selected".
                    if (object.ReferenceEquals(s, m_mtx.Selected))
                    {
                      l.SetAttribute("orgClassName", className);
                      l.SetAttribute("className", className + " Selected");
                    }

                    l.MouseOver += new HtmlElementEventHandler(OnCellMouseOver);
                    l.MouseLeave += new HtmlElementEventHandler(OnCellMouseLeave);
                    l.Click += new HtmlElementEventHandler(OnCellMouseClick);

                    // Shows Frun/1000 and Iign, each rounded to one decimal, on two lines. For
                    // example, Frun 45230 shows as 45.2.
                    l.InnerHtml = Math.Round(s.Frun / 1000, 1).ToString() + "<br>" + Math.Round(s.Iign, 1).ToString();
                    matrix.InvokeScript("SetAsSolution", new String [] {Cell_id(lIndex, cIndex)});
                  }
                }
              }
            }
          }
          
          
          // SelectedPos holds the column in X and the row in Y, and this Cell_id overload swaps
          // them into row-then-column order.
          l = matrix.GetElementById(Cell_id(m_mtx.SelectedPos));
          l.ScrollIntoView(false);

          // Plots the recommended solution first, before any hover.
          ShowSolutionData(m_mtx.Recommended);
        }
      }

      private static string cLabel_id(int cIndex)
      {
        return "c_" + cIndex.ToString();
      }

      private static string lLabel_id(int lIndex)
      {
        return "l_" + lIndex.ToString();
      }

      private static string Cell_id(int lIndex, int cIndex)
      {
        // For example, Cell_id(3, 7) gives "id3-7".
        return "id" + lIndex.ToString() + "-" + cIndex.ToString();
      }

      private static string Cell_id(System.Drawing.Point p)
      {
        return Cell_id(p.Y, p.X);
      }

      private void theTimer_Tick(object sender, EventArgs e)
      {
        // Stopping here makes the timer fire once per mouse leave.
        theTimer.Stop();
        ShowSolutionData(m_mtx.Selected);
      }

      private void OnCellMouseLeave(object sender, HtmlElementEventArgs e)
      {
        // Hovering another cell within the 750 ms interval stops the timer, so the plot only
        // reverts to the selected solution once the pointer has stayed off all cells.
        theTimer.Start();
      }

      private void OnCellMouseOver(object sender, HtmlElementEventArgs e)
      {
        theTimer.Stop();
        try
        {
          // Any error while parsing the attributes or indexing the grid is swallowed, and the
          // current plot stays.
          ShowSolutionData(m_mtx[Convert.ToInt32(e.ToElement.GetAttribute("lIdx")), Convert.ToInt32(e.ToElement.GetAttribute("cIdx"))]);
        }
        catch
        { }
      }

      private void OnCellMouseClick(object sender, HtmlElementEventArgs e)
      {
        try
        {
          // The finally block sets DialogResult to OK even when reading the indexes fails, leaving
          // the selection unchanged.
          try
          {
            HtmlElement l = sender as HtmlElement;
            if (l != null)
            {
              string lIdx = l.GetAttribute("lIdx");
              int lIndex = Convert.ToInt32(l.GetAttribute("lIdx"));
              int cIndex = Convert.ToInt32(l.GetAttribute("cIdx"));

              // The point is built as (column, row), matching SelectedPos.
              m_mtx.SelectedPos = new System.Drawing.Point(cIndex, lIndex);
            }
          }
          catch
          { }
        }
        finally
        {
          DialogResult = DialogResult.OK;
        }
      }

      /// <summary>
      /// Owns the timer, so disposing components in Dispose also disposes it.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.Timer theTimer;
      private System.Windows.Forms.WebBrowser m_htmlControl;
      private System.Windows.Forms.Button helpButton;

      protected override void Dispose(bool disposing)
      {
        if (disposing && (components != null))
        {
          components.Dispose();
        }
        base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
        this.components = new System.ComponentModel.Container();
        this.theTimer = new System.Windows.Forms.Timer(this.components);
        this.m_htmlControl = new System.Windows.Forms.WebBrowser();
        this.helpButton = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // theTimer
        // 
        this.theTimer.Interval = 750;
        this.theTimer.Tick += new System.EventHandler(this.theTimer_Tick);
        // 
        // m_htmlControl
        // 
        this.m_htmlControl.AllowNavigation = false;
        this.m_htmlControl.AllowWebBrowserDrop = false;
        this.m_htmlControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_htmlControl.IsWebBrowserContextMenuEnabled = false;
        this.m_htmlControl.Location = new System.Drawing.Point(0, 0);
        this.m_htmlControl.Margin = new System.Windows.Forms.Padding(0);
        this.m_htmlControl.MinimumSize = new System.Drawing.Size(20, 20);
        this.m_htmlControl.Name = "m_htmlControl";
        this.m_htmlControl.ScriptErrorsSuppressed = true;
        this.m_htmlControl.Size = new System.Drawing.Size(632, 451);
        this.m_htmlControl.TabIndex = 0;
        this.m_htmlControl.WebBrowserShortcutsEnabled = false;
        this.m_htmlControl.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.m_htmlControl_DocumentCompleted);
        // 
        // helpButton
        // 
        this.helpButton.Location = new System.Drawing.Point(422, 97);
        this.helpButton.Name = "helpButton";
        this.helpButton.Size = new System.Drawing.Size(75, 23);
        this.helpButton.TabIndex = 1;
        this.helpButton.Text = "help";
        this.helpButton.UseVisualStyleBackColor = true;
        // 
        // SolutionSelectorForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(632, 451);
        this.Controls.Add(this.m_htmlControl);
        this.Controls.Add(this.helpButton);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SolutionSelectorForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Lamp Stage Parts";
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.SolutionSelectorForm_HelpButtonClicked);
        this.ResumeLayout(false);
      }
    }
}
