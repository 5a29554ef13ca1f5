/*
 * Hosts a local HTML selection page in a form and reports which device the user picked. FillTable
 * turns the operating conditions into a query string and opens PMosSelection.htm with it in the
 * embedded browser. The runtime type of the data picks the PFC or the half-bridge parameter set.
 * Once the page loads, a click on its Responce element sets Selected and ends the form with OK.
 * With a plot callback, hovering plots that device, and leaving starts a 750 ms timer that plots
 * the selection again.
 */
using System;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace PMos
{
  /// <summary>
  /// Adds the limits sent to the page as TjMax and PMax.
  /// </summary>
  public interface IPMosSelectionData : IBASE_PMosSelData
  {
    double TjMax { get; set; }
    double PLossMax { get; set; }
  }

  /// <summary>
  /// PFC inputs; FillTable sends these in place of Pq_r and Iq_rms.
  /// </summary>
  public interface IPMosSelData_PFC : IPMosSelectionData, IBASE_PMosSelData
  {
    double VinMin { get; }
    double VinMax { get; }
    double Vout { get; }
    double Pin { get; }
    double LBoost { get; }
    double DiodeTFR { get; }
    double IdrSink { get; }
  }

  public class PMosTable : Form
  {
    public delegate void PlotPmosOP(string pMosName);

    #region Constructor/Destructor

    public PMosTable()
    {
      InitializeComponent();
    }

    /// <summary>
    /// With a callback, hover plotting is enabled once the page loads.
    /// </summary>
    public PMosTable(PlotPmosOP plotOP)
    {
      InitializeComponent();
      this.PlotOP = plotOP;
    }

    #endregion Constructor/Destructor

    #region Abstract methods
    public void FillTable(IPMosSelectionData iPmosSelData, string selectedPMos)
    {
      m_Selected = selectedPMos;
      string content;
      // A PFC object sends its converter inputs; any other object is handled as a half-bridge and
      // sends Pq_r and Iq_rms.
      if (iPmosSelData is IPMosSelData_PFC)
      {
        IPMosSelData_PFC pmosSelData_PFC = (IPMosSelData_PFC)iPmosSelData;

        // XmlConvert writes invariant numbers, so the page gets '.' decimals. An empty selection
        // is sent as none.
        content = string.Format("?Stage=PFC&Ta={0}&TjMax={1}&PMax={2}&Selected={3}&VinMin={4}&VinMax={5}&Vout={6}&Pin={7}&LBoost={8}&DiodeTFR={9}&IdrSink={10}",
                          XmlConvert.ToString(iPmosSelData.Ta),
                          XmlConvert.ToString(iPmosSelData.TjMax),
                          XmlConvert.ToString(iPmosSelData.PLossMax),
                          string.IsNullOrEmpty(m_Selected) ? "none" : m_Selected,
                          XmlConvert.ToString(pmosSelData_PFC.VinMin),
                          XmlConvert.ToString(pmosSelData_PFC.VinMax),
                          XmlConvert.ToString(pmosSelData_PFC.Vout),
                          XmlConvert.ToString(pmosSelData_PFC.Pin),
                          XmlConvert.ToString(pmosSelData_PFC.LBoost),
                          XmlConvert.ToString(pmosSelData_PFC.DiodeTFR),
                          XmlConvert.ToString(pmosSelData_PFC.IdrSink));
      }
      else
      {
        content = string.Format("?Stage=HalfBridge&Ta={0}&TjMax={1}&PMax={2}&Pq_r={3}&Iq_rms={4}&Selected={5}",
                          XmlConvert.ToString(iPmosSelData.Ta),
                          XmlConvert.ToString(iPmosSelData.TjMax),
                          XmlConvert.ToString(iPmosSelData.PLossMax),
                          XmlConvert.ToString(iPmosSelData.Pq_r),
                          XmlConvert.ToString(iPmosSelData.Iq_rms),
                          string.IsNullOrEmpty(m_Selected) ? "none" : m_Selected);
      }

      string filePath = ContentFilePath("PMosSelection.htm");
      // An empty host and port 0 build a local file URI that carries the query.
      UriBuilder uri = new UriBuilder("file", "", 0, filePath, content);
      m_htmlControl.Navigate(new Uri(uri.ToString(), true));
    }
    #endregion Abstract methods

    #region Static methods

    /// <summary>
    /// Content sits in a folder named after the assembly with _files appended, next to it: X.dll
    /// gives X_files/fileName. Returns an empty string when no assembly is found.
    /// </summary>
    internal static string ContentFilePath(string fileName)
    {
      Assembly assembly = Assembly.GetAssembly(Type.GetType("PMos.PMosTable"));
      if (assembly != null)
      {
        string exeFileName = Path.GetFileNameWithoutExtension(assembly.Location);
        string contentFiles = Path.Combine(Path.GetDirectoryName(assembly.Location), exeFileName + "_files");

        string filePath = Path.Combine(contentFiles, fileName);

        return filePath;
      }
      return "";
    }
    #endregion Static methods

    #region Local methods
    /// <summary>
    /// Focuses the form's help button and sends F1, so the key press is raised from the form's own
    /// control.
    /// </summary>
    private void webBrowserControl_onHelp(object sender, EventArgs e)
    {
      helpButton.Focus();
      SendKeys.Send("{F1}");
    }

    /// <summary>
    /// Runs after each load. Handlers attach only to the element with id Responce, so a page
    /// without it allows no selection or hover.
    /// </summary>
    private void m_htmlControl_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
      HtmlElement parent = m_htmlControl.Document.GetElementById("Responce");
      m_htmlControl.Document.AttachEventHandler("onhelp", new EventHandler(webBrowserControl_onHelp));

      if (parent != null)
      {
        parent.Click += new HtmlElementEventHandler(OnRowClick);
        if (PlotOP != null)
        {
          parent.MouseOver += new HtmlElementEventHandler(OnRowOver);
          parent.MouseLeave += new HtmlElementEventHandler(OnRowLeave);
        }
      }
    }
    #endregion Local methods

    #region Public interface
    public string Selected
    {
      get { return m_Selected; }
    }
    #endregion

    #region Event handlers

    /// <summary>
    /// The finally sets OK even if reading the attribute fails, keeping the earlier selection.
    /// Setting it closes a form shown with ShowDialog.
    /// </summary>
    private void OnRowClick(object sender, HtmlElementEventArgs e)
    {

      try
      {
        HtmlElement tr = sender as HtmlElement;

        if (tr != null)
        {
          this.m_Selected = tr.GetAttribute("Selected");
        }
      }
      catch
      {
      }
      finally
      {
        DialogResult = DialogResult.OK;
      }
    }

    /// <summary>
    /// Fires 750 ms after the pointer leaves and replots the selection. The timer only runs when
    /// PlotOP exists, because only then is OnRowLeave attached.
    /// </summary>
    private void theTimer_Tick(object sender, EventArgs e)
    {
      theTimer.Stop();
      PlotOP.Invoke(this.Selected);
    }

    private void OnRowLeave(object sender, HtmlElementEventArgs e)
    {
      theTimer.Start();
    }

    /// <summary>
    /// Stopping the timer first keeps a pending replot of the selection from overriding the hovered
    /// device.
    /// </summary>
    private void OnRowOver(object sender, HtmlElementEventArgs e)
    {
      theTimer.Stop();

      try
      {
        HtmlElement parent = sender as HtmlElement;

        if (parent != null)
        {
          PlotOP.Invoke(parent.GetAttribute("OverOn"));
        }
      }
      catch
      {
      }
    }
    #endregion

    #region Dispose

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion Dispose

    #region Component Designer generated code

    /// <summary>
    /// Builds a full-size browser with navigation, drop, context menu and shortcuts off and script
    /// errors suppressed, plus the 750 ms timer and the help button.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PMosTable));
      this.m_htmlControl = new System.Windows.Forms.WebBrowser();
      this.theTimer = new System.Windows.Forms.Timer(this.components);
      this.helpButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // m_htmlControl
      // 
      this.m_htmlControl.AllowNavigation = false;
      this.m_htmlControl.AllowWebBrowserDrop = false;
      this.m_htmlControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_htmlControl.IsWebBrowserContextMenuEnabled = false;
      this.m_htmlControl.Location = new System.Drawing.Point(0, 0);
      this.m_htmlControl.MinimumSize = new System.Drawing.Size(20, 20);
      this.m_htmlControl.Name = "m_htmlControl";
      this.m_htmlControl.ScriptErrorsSuppressed = true;
      this.m_htmlControl.Size = new System.Drawing.Size(782, 528);
      this.m_htmlControl.TabIndex = 1;
      this.m_htmlControl.WebBrowserShortcutsEnabled = false;
      this.m_htmlControl.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.m_htmlControl_DocumentCompleted);
      // 
      // theTimer
      // 
      this.theTimer.Interval = 750;
      this.theTimer.Tick += new System.EventHandler(this.theTimer_Tick);
      // 
      // helpButton
      // 
      this.helpButton.Location = new System.Drawing.Point(12, 12);
      this.helpButton.Name = "helpButton";
      this.helpButton.Size = new System.Drawing.Size(75, 23);
      this.helpButton.TabIndex = 2;
      this.helpButton.Text = "help";
      this.helpButton.UseVisualStyleBackColor = true;
      // 
      // PMosTable
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(782, 528);
      this.Controls.Add(this.m_htmlControl);
      this.Controls.Add(this.helpButton);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimizeBox = false;
      this.Name = "PMosTable";
      this.ShowInTaskbar = false;
      this.Text = "PMos Selection";
      this.ResumeLayout(false);

    }
    #endregion Component Designer generated code

    #region non-public data members
    /// <summary>
    /// Null after the parameterless constructor; the hover handlers are then never attached.
    /// </summary>
    private PlotPmosOP PlotOP;
    /// <summary>
    /// Set by FillTable and by a row click.
    /// </summary>
    private string m_Selected = "";
    private IContainer components;
    private WebBrowser m_htmlControl;
    private Timer theTimer;
    private Button helpButton;
    #endregion non-public data members
  }
}
