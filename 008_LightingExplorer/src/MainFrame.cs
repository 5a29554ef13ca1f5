/*
 * Runs the main MDI window around one lighting solution. The constructor removes menu entries the
 * solution cannot serve, copies each toolbar stage drop-down into the Tools menu, adds the
 * documentation items and subscribes to the solution's PartsChanged event. On Load it sets the
 * title, pushes the parts list and shows the BOM, schematic and operating-point child windows. The
 * BOM and schematic forms are cached and rebuilt on demand once closed. The operating-point and
 * simulation forms belong to the lamp stage and are only re-parented here. Closing a dirty
 * solution asks whether to save it first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;

using HelpServices;
using ProductDefinition;
using Bom_Schematic;

namespace LightingExplorer
{
    public partial class MainFrame : Form
    {
        /// <summary>
        /// Set once by the public constructor and never replaced. When it is null, the frame keeps
        /// only the designer layout, and Load returns early.
        /// </summary>
        ILightingSolution m_solution = null;
        /// <summary>
        /// Cached child windows, read only through theBOMForm and theSchematicForm. Those
        /// properties rebuild them when they are null or have been disposed.
        /// </summary>
        BOM m_BOM = null;
        SchematicView m_schematic = null;

        /// <summary>
        /// underline Solution 
        /// </summary>
        protected ILightingSolution theSolution
        {
            get
            {
                return m_solution;
            }
        }

        private MainFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setup runs only when a solution is given. The order matters: the inductor item must be
        /// removed before toMenu copies the Input Stage drop-down, or the Tools copy would still
        /// offer it.
        /// </summary>
        public MainFrame(ILightingSolution solution)
        {
            InitializeComponent();

            this.m_solution = solution;

            if (theSolution != null)
            {
                if (!(theSolution.iInputStage is IHasInductor))
                {
                    InputStage_toolStripDropDownButton.DropDownItems.Remove(ind_des_toolStripMenuItem);
                }

                HelpAssistant.AssociateHelp(this);

                // when BOM is changed, update BOM & schematic view
                theSolution.PartsChanged += new SimpleEventHandler(UpdateBOMandSchematic);

                // doc menu
                AddDocMenuItems();

                
                // Each stage that exists gets a Tools submenu mirroring its toolbar drop-down. A
                // missing stage leaves its toolbar button disabled and adds no submenu.
                if (theSolution.iInputStage != null)
                {
                    toolsMenu.DropDownItems.Add(toMenu(InputStage_toolStripDropDownButton));
                }
                else
                {
                    InputStage_toolStripDropDownButton.Enabled = false;
                }

                if (theSolution.iSwitchingStage != null)
                {
                    toolsMenu.DropDownItems.Add(toMenu(Switching_toolStripDropDownButton));
                }
                else
                {
                    Switching_toolStripDropDownButton.Enabled = false;
                }

                if (theSolution.iLampStage != null)
                {
                    toolsMenu.DropDownItems.Add(toMenu(LampStage_toolStripDropDownButton));
                }
                else
                {
                    LampStage_toolStripDropDownButton.Enabled = false;
                }

                // With no stages at all, the Tools menu would be empty, so it is hidden.
                if (toolsMenu.DropDownItems.Count == 0)
                {
                    toolsMenu.Visible = false;
                }

                // The handler is attached only here, after the null check, because it reads
                // theSolution.Dirty without checking for null.
                FormClosing += new FormClosingEventHandler(MainFrame_FormClosing);
            }
        }

        /// <summary>
        /// Yes saves to the current file name, No closes without saving, and Cancel keeps the
        /// window open.
        /// </summary>
        void MainFrame_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close started by the user, or by File > Exit, prompts; any other close reason
            // passes through unchanged.
            if (theSolution.Dirty && (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.ApplicationExitCall))
            {
                switch (MessageBox.Show("Do you want to save the solution?", Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
	            {
                    case DialogResult.Yes:
                        // If the save does not succeed, the close is cancelled so unsaved work is
                        // not lost.
                        e.Cancel = !save(theSolution.FileName);
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Copies one level only: the button's text and image, plus one menu item per drop-down
        /// entry. The copy reflects the drop-down contents at call time, so later additions to the
        /// button are not mirrored.
        /// </summary>
        static ToolStripMenuItem toMenu(ToolStripDropDownButton src)
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(src.Text, src.Image);

            foreach (ToolStripItem item in src.DropDownItems)
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Text, item.Image);
                // The original item is kept in Tag so the copy can forward its click, and both
                // paths run the same handler.
                menuItem.Tag = item;
                menuItem.Click += new EventHandler(toolMenuItem);
                menu.DropDownItems.Add(menuItem);
            }

            return menu;
        }

        static void toolMenuItem(object sender, EventArgs e)
        {
            (((ToolStripMenuItem)sender).Tag as ToolStripItem).PerformClick();
        }

        /// <summary>
        /// Example: Title "Ballast", lamp "T8" and FileName "C:\work\a.sol" give "Ballast - T8 -
        /// "a.sol"". With an empty FileName the result is "Ballast - T8 - UNTITLED".
        /// </summary>
        void updateTitle()
        {
            if (theSolution != null)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("{0} - {1}", theSolution.Title, LampName);

                if (!string.IsNullOrEmpty(theSolution.FileName))
                {
                    sb.AppendFormat(" - \"{0}\"", Path.GetFileName(theSolution.FileName));
                }
                else
                {
                    sb.Append(" - UNTITLED");
                }

                Text = sb.ToString();
            }
        }

        /// <summary>
        /// Nothing is shown without a product. UpdateBOMandSchematic creates both cached forms
        /// before they are displayed, and the three views are then shown in that order.
        /// </summary>
        private void MainFrame_Load(object sender, EventArgs e)
        {
            if (theSolution == null || theSolution.theProduct == null)
            {
                return;
            }
            
            // set title bar
            updateTitle();

            // update parts list
            UpdateBOMandSchematic();

            // Show BOM & schematic
            ShowBOM();

            ShowShematic();

            ShowOP();
        }

        /// <summary>
        /// A separator is added only when the menu already holds items, which keeps the new entries
        /// apart from the designer ones. Each DocItem is asked for two separate items because a
        /// ToolStripItem can sit in only one menu at a time.
        /// </summary>
        void AddDocMenuItems()
        {
            // add separator for user doc menu 
            if (Doc_ToolStripButton.DropDownItems.Count > 0)
            {
                Doc_ToolStripButton.DropDownItems.Add(new ToolStripSeparator());
            }

            // add separator for help menu
            if (helpMenu.DropDownItems.Count > 0)
            {
                helpMenu.DropDownItems.Add(new ToolStripSeparator());
            }

            foreach (DocItem doc in theSolution.DocItems)
            {
                // OnGetInfo later reads the clicked item's Tag as the document path and its Text
                // as the window title.
                Doc_ToolStripButton.DropDownItems.Add(doc.GetToolStripItem(new EventHandler(this.OnGetInfo)));
                helpMenu.DropDownItems.Add(doc.GetToolStripItem(new EventHandler(this.OnGetInfo)));
            }
        }

        #region File Menu

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LightingSolution.OpenSolution(null);
        }

        /// <summary>
        /// Returns the result of SaveToFile. The title is refreshed only when the saved name
        /// differs, ignoring case, from the solution's FileName. Save As passes null, and null
        /// compared with a new name is non-zero, so the title updates. A plain Save to the same
        /// name compares as 0 and leaves the title alone.
        /// </summary>
        bool save(string fileName)
        {
            bool saved = theSolution.SaveToFile(fileName);

            if (saved && string.Compare(fileName, theSolution.FileName, true) != 0)
            {
                // update title bar
                updateTitle();
            }

            return saved;
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            save(theSolution.FileName);
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            save(null);
        }

        /// <summary>
        /// Application.Exit raises FormClosing with CloseReason.ApplicationExitCall, which
        /// MainFrame_FormClosing treats like a user close and prompts for.
        /// </summary>
        private void ExitToolsStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        #endregion

        #region View Menu
        /// <summary>
        /// Because CheckOnClick is set, Checked already holds the toggled state when Click fires.
        /// </summary>
        private void ToolBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            this.toolStrip.Visible = item != null && item.Checked;
        }

        private void StatusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            this.statusStrip.Visible = item != null && item.Checked;
        }

        #endregion

        #region Widows Menu

        private void CascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void TileVerticleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void TileHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void ArrangeIconsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.ArrangeIcons);
        }

        /// <summary>
        /// The BOM and schematic windows closed here are rebuilt by their properties the next time
        /// they are requested.
        /// </summary>
        private void CloseAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }
        }
        #endregion

        #region BOM & Schematic

        IEnumerable<ICircuitPart> BomItems
        {
            get
            {
                return theSolution.BomItems;
            }
        }

        /// <summary>
        /// Returns an empty string when there is no product, so the title and the BOM form can
        /// still be built.
        /// </summary>
        virtual protected string LampName
        {
            get
            {
                if (theSolution.theProduct == null)
                {
                    return "";
                }
                return theSolution.theProduct.Lamp.Name;
            }
        }

        string SchematicFile
        {
            get
            {
                return theSolution.ImageFile;
            }
        }
        /// <summary>
        /// A new BOM form gets the current lamp name and parts. ClickOnRef is wired once for each
        /// new instance, so handlers do not pile up on a reused form.
        /// </summary>
        BOM theBOMForm
        {
            get
            {
                if ((m_BOM == null) || m_BOM.IsDisposed)
                {
                    m_BOM = new BOM(LampName);
                    m_BOM.MdiParent = this;
                    m_BOM.Parts = BomItems;
                    m_BOM.ClickOnRef += new EventHandler(theBOMForm_ClickOnRef);
                }
                return m_BOM;
            }
        }

        void ShowBOM()
        {
            ShowAndActivate(theBOMForm);
        }

        /// <summary>
        /// The event passes the part reference as a string in sender. The schematic is shown first,
        /// which creates it if needed, and only then is the part highlighted.
        /// </summary>
        void theBOMForm_ClickOnRef(object sender, EventArgs e)
        {
            ShowShematic();

            theSchematicForm.HighLightPart(sender as string);
        }

        private void BOM_toolStripButton_Click(object sender, EventArgs e)
        {
            ShowBOM();
        }

        /// <summary>
        /// If the image file cannot be loaded as a metafile, the error is swallowed and the view is
        /// still returned, with parts but no picture.
        /// </summary>
        SchematicView theSchematicForm
        {
            get
            {
                if ((m_schematic == null) || m_schematic.IsDisposed)
                {
                    m_schematic = new SchematicView();

                    // MDI - open with parent Form
                    m_schematic.MdiParent = this;

                    // update parts
                    m_schematic.Parts = BomItems;

                    // Schematic image
                    try
                    {
                        m_schematic.Schematic = new Metafile(SchematicFile);
                    }
                    catch
                    {
                        // ignore
                    }
                }

                return m_schematic;
            }
        }

        void ShowShematic()
        {
            ShowAndActivate(theSchematicForm);
        }

        private void schematic_toolStripButton_Click(object sender, EventArgs e)
        {
            ShowShematic();
        }
        #endregion

        #region 
        #region Input Stage
        /// <summary>
        /// The type check repeats the constructor's test, since this handler may also be reached
        /// through the Tools menu copy.
        /// </summary>
        private void PFC_ind_des_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (theSolution.iInputStage is IHasInductor)
            {
                (theSolution.iInputStage as IHasInductor).DesignInductor();
            }
        }

        private void InputStageRefinement_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            theSolution.iInputStage.Refine();
        }
        #endregion
        #region Switching Stage

        private void SwitchingRef_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            theSolution.iSwitchingStage.Refine();
        }
        #endregion
        #region Lamp stage

        /// <summary>
        /// Returns null when the lamp stage is absent or is not an ILampStage, and ShowAndActivate
        /// ignores null. The MDI parent is assigned only when it differs from this frame.
        /// </summary>
        Form theOPForm
        {
            get
            {
                Form form = null;

                ILampStage lampStage = (theSolution.iLampStage as ILampStage);
                if (lampStage != null)
                {
                    form = lampStage.theOpForm;
                    if (form.MdiParent != this)
                    {
                        form.MdiParent = this;
                    }
                }

                return form;
            }
        }

        void ShowOP()
        {
            ShowAndActivate(theOPForm);
        }

        /// <summary>
        /// The operating-point window is brought up before refinement starts.
        /// </summary>
        private void lampStageRef_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowOP();
            theSolution.iLampStage.Refine();
        }

        private void lampStageIndDes_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowOP();
            if (theSolution.iLampStage is IHasInductor)
            {
                (theSolution.iLampStage as IHasInductor).DesignInductor();
            }
        }

        private void op_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowOP();
        }
        #endregion
        #endregion

        #region Simulation
        /// <summary>
        /// Follows the same pattern as theOPForm, but with the lamp stage's simulation form.
        /// </summary>
        Form theSimForm
        {
            get
            {
                Form form = null;
                ILampStage lampStage = (theSolution.iLampStage as ILampStage);
                if (lampStage != null)
                {
                    form = lampStage.theSimForm;
                    if (form.MdiParent != this)
                    {
                        form.MdiParent = this;
                    }
                }
                return form;
            }
        }

        private void Sim_toolStripButton_Click(object sender, EventArgs e)
        {
            ShowAndActivate(theSimForm);
        }

        #endregion

        /// <summary>
        /// This is the PartsChanged handler. Reading the properties recreates any closed BOM or
        /// schematic form with the new parts, but does not show it.
        /// </summary>
        void UpdateBOMandSchematic()
        {
            theBOMForm.Parts = BomItems;
            theSchematicForm.Parts = BomItems;
        }

        /// <summary>
        /// A null or disposed form is ignored. A hidden form is shown. A visible one is restored
        /// from minimized if needed, then activated.
        /// </summary>
        static void ShowAndActivate(Form form)
        {
            if (form == null || form.IsDisposed)
            {
                return;
            }

            if (!form.Visible)
            {
                form.Show();
            }
            else
            {
                if (form.WindowState == FormWindowState.Minimized)
                {
                    form.WindowState = FormWindowState.Normal;
                }
                form.Activate();
            }
        }

        #region Doc & Help Menu
        
        // show help, doc & custom user menu
        void ShowInfoFile(string strInfoFile, string wndTitle)
        {
            // An empty path does nothing. An open child window is matched by its title alone, so
            // two documents with the same title share one window.
            if (!string.IsNullOrEmpty(strInfoFile))
            {
                // 1. find the document
                System.Windows.Forms.Form wnd = Array.Find(this.MdiChildren, delegate(Form item){
                    return item.Text == wndTitle;
                });

                Uri uriToOpen;

                if (wnd != null)
                {
                    ShowAndActivate(wnd);
                }

                // 2. open the document
                else if (Uri.TryCreate(strInfoFile, UriKind.RelativeOrAbsolute, out uriToOpen))
                {
                    // File URIs and relative paths open in an internal browser child window. Any
                    // other URI is handed to the system default browser.
                    if (!uriToOpen.IsAbsoluteUri || uriToOpen.IsFile)
                    {
                        // The browser is titled with wndTitle so that the lookup above finds and
                        // reuses it next time.
                        LightingAssistantHtmlBrowser.HtmlBrowser browser = new LightingAssistantHtmlBrowser.HtmlBrowser();
                        browser.MdiParent = this;
                        browser.Text = wndTitle;
                        browser.Show();

                        browser.NavigateToUrl(strInfoFile);
                    }
                    else
                    {
                        // 既定のブラウザでオープン
                        Process.Start(strInfoFile);
                    }
                }
            }
        }

        private void OnGetInfo(object sender, EventArgs e)
        {
            // A Tag that is not a string becomes null here, so ShowInfoFile opens nothing.
            ToolStripItem pMenu = sender as ToolStripItem;
            if (pMenu != null)
            {
                this.ShowInfoFile(pMenu.Tag as string, pMenu.Text);
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HelpAssistant.ShowAbout();
        }

        private void toolStripMenuHelpContent_Click(object sender, EventArgs e)
        {
            // Raises HelpRequested as if F1 had been pressed, with an empty point as the mouse
            // position.
            this.OnHelpRequested(new HelpEventArgs(Point.Empty));
        }
        #endregion

    }
}
