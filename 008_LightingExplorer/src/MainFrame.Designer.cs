namespace LightingExplorer
{
    partial class MainFrame
    {
        /// <summary>
        /// バックグラウンド コンポーネントの一覧を保持します。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
            System.Windows.Forms.ToolStripMenuItem lamp_ind_des_toolStripMenuItem;
            System.Windows.Forms.ToolStripMenuItem lampStageRef_ToolStripMenuItem;
            System.Windows.Forms.ToolStripMenuItem ref_toolStripMenuItem;
            System.Windows.Forms.ToolStripMenuItem SwitchingRef_toolStripMenuItem;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
            System.Windows.Forms.ToolStripMenuItem toolStripButton1;
            System.Windows.Forms.ToolStripMenuItem toolStripButton2;
            System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
            System.Windows.Forms.ToolStripButton BOM_toolStripButton;
            System.Windows.Forms.ToolStripButton schematic_toolStripButton;
            System.Windows.Forms.ToolStripMenuItem op_toolStripMenuItem;
            System.Windows.Forms.ToolStripMenuItem simulationViewToolStripMenuItem;
            System.Windows.Forms.ToolStripMenuItem fileMenu;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
            System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
            System.Windows.Forms.ToolStripMenuItem viewMenu;
            System.Windows.Forms.ToolStripMenuItem toolBarToolStripMenuItem;
            System.Windows.Forms.ToolStripMenuItem statusBarToolStripMenuItem;
            System.Windows.Forms.ToolStripMenuItem windowsMenu;
            System.Windows.Forms.ToolStripMenuItem cascadeToolStripMenuItem;
            System.Windows.Forms.ToolStripMenuItem tileVerticalToolStripMenuItem;
            System.Windows.Forms.ToolStripMenuItem tileHorizontalToolStripMenuItem;
            System.Windows.Forms.ToolStripMenuItem closeAllToolStripMenuItem;
            System.Windows.Forms.ToolStripMenuItem arrangeIconsToolStripMenuItem;
            System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
            System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrame));
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Switching_toolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.LampStage_toolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.InputStage_toolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.ind_des_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuHelpContent = new System.Windows.Forms.ToolStripMenuItem();
            this.Doc_ToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.toolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            lamp_ind_des_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            lampStageRef_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ref_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            SwitchingRef_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            toolStripButton1 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripButton2 = new System.Windows.Forms.ToolStripMenuItem();
            aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            BOM_toolStripButton = new System.Windows.Forms.ToolStripButton();
            schematic_toolStripButton = new System.Windows.Forms.ToolStripButton();
            op_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            simulationViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            viewMenu = new System.Windows.Forms.ToolStripMenuItem();
            toolBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            statusBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            windowsMenu = new System.Windows.Forms.ToolStripMenuItem();
            cascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            tileVerticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            tileHorizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            closeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            arrangeIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripSeparator7
            // 
            toolStripSeparator7.Name = "toolStripSeparator11";
            toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator12";
            toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // lamp_ind_des_toolStripMenuItem
            // 
            lamp_ind_des_toolStripMenuItem.Image = global::LightingExplorer.Properties.Resources.Properties;
            lamp_ind_des_toolStripMenuItem.Name = "lamp_ind_des_toolStripMenuItem";
            lamp_ind_des_toolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            lamp_ind_des_toolStripMenuItem.Text = "Inductor Design...";
            lamp_ind_des_toolStripMenuItem.Click += new System.EventHandler(this.lampStageIndDes_ToolStripMenuItem_Click);
            // 
            // lampStageRef_ToolStripMenuItem
            // 
            lampStageRef_ToolStripMenuItem.Image = global::LightingExplorer.Properties.Resources.Tools;
            lampStageRef_ToolStripMenuItem.Name = "lampStageRef_ToolStripMenuItem";
            lampStageRef_ToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            lampStageRef_ToolStripMenuItem.Text = "Refinements...";
            lampStageRef_ToolStripMenuItem.Click += new System.EventHandler(this.lampStageRef_ToolStripMenuItem_Click);
            // 
            // ref_toolStripMenuItem
            // 
            ref_toolStripMenuItem.Image = global::LightingExplorer.Properties.Resources.Tools;
            ref_toolStripMenuItem.Name = "ref_toolStripMenuItem";
            ref_toolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            ref_toolStripMenuItem.Text = "Refinements...";
            ref_toolStripMenuItem.Click += new System.EventHandler(this.InputStageRefinement_toolStripMenuItem_Click);
            // 
            // SwitchingRef_toolStripMenuItem
            // 
            SwitchingRef_toolStripMenuItem.Image = global::LightingExplorer.Properties.Resources.Tools;
            SwitchingRef_toolStripMenuItem.Name = "SwitchingRef_toolStripMenuItem";
            SwitchingRef_toolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            SwitchingRef_toolStripMenuItem.Text = "Refinements...";
            SwitchingRef_toolStripMenuItem.Click += new System.EventHandler(this.SwitchingRef_toolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            toolStripSeparator14.Name = "toolStripSeparator14";
            toolStripSeparator14.Size = new System.Drawing.Size(149, 6);
            // 
            // toolStripButton1
            // 
            toolStripButton1.Image = global::LightingExplorer.Properties.Resources.Bom;
            toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButton1.Name = "toolStripButton1";
            toolStripButton1.Size = new System.Drawing.Size(152, 22);
            toolStripButton1.Text = "BOM";
            toolStripButton1.Click += new System.EventHandler(this.BOM_toolStripButton_Click);
            // 
            // toolStripButton2
            // 
            toolStripButton2.Image = global::LightingExplorer.Properties.Resources.PMOS;
            toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripButton2.Name = "toolStripButton2";
            toolStripButton2.Size = new System.Drawing.Size(152, 22);
            toolStripButton2.Text = "Schematic";
            toolStripButton2.Click += new System.EventHandler(this.schematic_toolStripButton_Click);
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            aboutToolStripMenuItem.Text = "&About ...";
            aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // BOM_toolStripButton
            // 
            BOM_toolStripButton.Image = global::LightingExplorer.Properties.Resources.Bom;
            BOM_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            BOM_toolStripButton.Name = "BOM_toolStripButton";
            BOM_toolStripButton.Size = new System.Drawing.Size(49, 22);
            BOM_toolStripButton.Text = "BOM";
            BOM_toolStripButton.Click += new System.EventHandler(this.BOM_toolStripButton_Click);
            // 
            // schematic_toolStripButton
            // 
            schematic_toolStripButton.Image = global::LightingExplorer.Properties.Resources.PMOS;
            schematic_toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            schematic_toolStripButton.Name = "schematic_toolStripButton";
            schematic_toolStripButton.Size = new System.Drawing.Size(75, 22);
            schematic_toolStripButton.Text = "Schematic";
            schematic_toolStripButton.Click += new System.EventHandler(this.schematic_toolStripButton_Click);
            // 
            // op_toolStripMenuItem
            // 
            op_toolStripMenuItem.Image = global::LightingExplorer.Properties.Resources.gainGraph;
            op_toolStripMenuItem.Name = "op_toolStripMenuItem";
            op_toolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            op_toolStripMenuItem.Text = "Operating Points";
            op_toolStripMenuItem.Click += new System.EventHandler(this.op_toolStripMenuItem_Click);
            // 
            // simulationViewToolStripMenuItem
            // 
            simulationViewToolStripMenuItem.Image = global::LightingExplorer.Properties.Resources.Sim;
            simulationViewToolStripMenuItem.Name = "simulationViewToolStripMenuItem";
            simulationViewToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            simulationViewToolStripMenuItem.Text = "Simulation View";
            simulationViewToolStripMenuItem.Click += new System.EventHandler(this.Sim_toolStripButton_Click);
            // 
            // fileMenu
            // 
            fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            toolStripSeparator8,
            exitToolStripMenuItem});
            fileMenu.ImageTransparentColor = System.Drawing.SystemColors.ActiveBorder;
            fileMenu.Name = "fileMenu";
            fileMenu.Size = new System.Drawing.Size(35, 20);
            fileMenu.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
            this.openToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripMenuItem.Image")));
            this.saveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.saveAsToolStripMenuItem.Text = "Save &As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            toolStripSeparator8.Name = "toolStripSeparator8";
            toolStripSeparator8.Size = new System.Drawing.Size(160, 6);
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Image = global::LightingExplorer.Properties.Resources.Stop;
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            exitToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            exitToolStripMenuItem.Text = "E&xit";
            exitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolsStripMenuItem_Click);
            // 
            // viewMenu
            // 
            viewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolBarToolStripMenuItem,
            statusBarToolStripMenuItem,
            toolStripSeparator14,
            toolStripButton1,
            toolStripButton2});
            viewMenu.Name = "viewMenu";
            viewMenu.Size = new System.Drawing.Size(41, 20);
            viewMenu.Text = "&View";
            // 
            // toolBarToolStripMenuItem
            // 
            toolBarToolStripMenuItem.Checked = true;
            toolBarToolStripMenuItem.CheckOnClick = true;
            toolBarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            toolBarToolStripMenuItem.Name = "toolBarToolStripMenuItem";
            toolBarToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            toolBarToolStripMenuItem.Text = "&Toolbar";
            toolBarToolStripMenuItem.Click += new System.EventHandler(this.ToolBarToolStripMenuItem_Click);
            // 
            // statusBarToolStripMenuItem
            // 
            statusBarToolStripMenuItem.Checked = true;
            statusBarToolStripMenuItem.CheckOnClick = true;
            statusBarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            statusBarToolStripMenuItem.Name = "statusBarToolStripMenuItem";
            statusBarToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            statusBarToolStripMenuItem.Text = "&Status Bar";
            statusBarToolStripMenuItem.Click += new System.EventHandler(this.StatusBarToolStripMenuItem_Click);
            // 
            // windowsMenu
            // 
            windowsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            cascadeToolStripMenuItem,
            tileVerticalToolStripMenuItem,
            tileHorizontalToolStripMenuItem,
            closeAllToolStripMenuItem,
            arrangeIconsToolStripMenuItem});
            windowsMenu.Name = "windowsMenu";
            windowsMenu.Size = new System.Drawing.Size(62, 20);
            windowsMenu.Text = "&Windows";
            // 
            // cascadeToolStripMenuItem
            // 
            cascadeToolStripMenuItem.Name = "cascadeToolStripMenuItem";
            cascadeToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            cascadeToolStripMenuItem.Text = "&Cascade";
            cascadeToolStripMenuItem.Click += new System.EventHandler(this.CascadeToolStripMenuItem_Click);
            // 
            // tileVerticalToolStripMenuItem
            // 
            tileVerticalToolStripMenuItem.Name = "tileVerticalToolStripMenuItem";
            tileVerticalToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            tileVerticalToolStripMenuItem.Text = "Tile &Vertical";
            tileVerticalToolStripMenuItem.Click += new System.EventHandler(this.TileVerticleToolStripMenuItem_Click);
            // 
            // tileHorizontalToolStripMenuItem
            // 
            tileHorizontalToolStripMenuItem.Name = "tileHorizontalToolStripMenuItem";
            tileHorizontalToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            tileHorizontalToolStripMenuItem.Text = "Tile &Horizontal";
            tileHorizontalToolStripMenuItem.Click += new System.EventHandler(this.TileHorizontalToolStripMenuItem_Click);
            // 
            // closeAllToolStripMenuItem
            // 
            closeAllToolStripMenuItem.Name = "closeAllToolStripMenuItem";
            closeAllToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            closeAllToolStripMenuItem.Text = "C&lose All";
            closeAllToolStripMenuItem.Click += new System.EventHandler(this.CloseAllToolStripMenuItem_Click);
            // 
            // arrangeIconsToolStripMenuItem
            // 
            arrangeIconsToolStripMenuItem.Name = "arrangeIconsToolStripMenuItem";
            arrangeIconsToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            arrangeIconsToolStripMenuItem.Text = "&Arrange Icons";
            arrangeIconsToolStripMenuItem.Click += new System.EventHandler(this.ArrangeIconsToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            toolStripSeparator10.Name = "toolStripSeparator10";
            toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripStatusLabel
            // 
            toolStripStatusLabel.Name = "toolStripStatusLabel";
            toolStripStatusLabel.Size = new System.Drawing.Size(38, 17);
            toolStripStatusLabel.Text = "Status";
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Image = global::LightingExplorer.Properties.Resources.Tools;
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new System.Drawing.Size(173, 22);
            toolStripMenuItem3.Text = "Refinements...";
            // 
            // toolStripMenuItem8
            // 
            toolStripMenuItem8.Image = global::LightingExplorer.Properties.Resources.Tools;
            toolStripMenuItem8.Name = "toolStripMenuItem8";
            toolStripMenuItem8.Size = new System.Drawing.Size(173, 22);
            toolStripMenuItem8.Text = "Refinements...";
            // 
            // toolStripMenuItem11
            // 
            toolStripMenuItem11.Image = global::LightingExplorer.Properties.Resources.Tools;
            toolStripMenuItem11.Name = "toolStripMenuItem11";
            toolStripMenuItem11.Size = new System.Drawing.Size(173, 22);
            toolStripMenuItem11.Text = "Refinements...";
            // 
            // Switching_toolStripDropDownButton
            // 
            this.Switching_toolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            SwitchingRef_toolStripMenuItem});
            this.Switching_toolStripDropDownButton.Image = global::LightingExplorer.Properties.Resources.Chip2;
            this.Switching_toolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Switching_toolStripDropDownButton.Name = "Switching_toolStripDropDownButton";
            this.Switching_toolStripDropDownButton.Size = new System.Drawing.Size(112, 22);
            this.Switching_toolStripDropDownButton.Text = "Switching Stage";
            // 
            // LampStage_toolStripDropDownButton
            // 
            this.LampStage_toolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            op_toolStripMenuItem,
            lampStageRef_ToolStripMenuItem,
            lamp_ind_des_toolStripMenuItem,
            simulationViewToolStripMenuItem});
            this.LampStage_toolStripDropDownButton.Image = global::LightingExplorer.Properties.Resources.Lamp_16;
            this.LampStage_toolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.LampStage_toolStripDropDownButton.Name = "LampStage_toolStripDropDownButton";
            this.LampStage_toolStripDropDownButton.Size = new System.Drawing.Size(92, 22);
            this.LampStage_toolStripDropDownButton.Text = "Lamp Stage";
            // 
            // InputStage_toolStripDropDownButton
            // 
            this.InputStage_toolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            ref_toolStripMenuItem,
            this.ind_des_toolStripMenuItem});
            this.InputStage_toolStripDropDownButton.Image = global::LightingExplorer.Properties.Resources.PFC;
            this.InputStage_toolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.InputStage_toolStripDropDownButton.Margin = new System.Windows.Forms.Padding(30, 1, 0, 2);
            this.InputStage_toolStripDropDownButton.Name = "InputStage_toolStripDropDownButton";
            this.InputStage_toolStripDropDownButton.Size = new System.Drawing.Size(93, 22);
            this.InputStage_toolStripDropDownButton.Text = "Input Stage";
            // 
            // ind_des_toolStripMenuItem
            // 
            this.ind_des_toolStripMenuItem.Image = global::LightingExplorer.Properties.Resources.Properties;
            this.ind_des_toolStripMenuItem.Name = "ind_des_toolStripMenuItem";
            this.ind_des_toolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.ind_des_toolStripMenuItem.Text = "Inductor Design...";
            this.ind_des_toolStripMenuItem.Click += new System.EventHandler(this.PFC_ind_des_toolStripMenuItem_Click);
            // 
            // helpMenu
            // 
            this.helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            aboutToolStripMenuItem,
            this.toolStripMenuHelpContent});
            this.helpMenu.Name = "helpMenu";
            this.helpMenu.Size = new System.Drawing.Size(40, 20);
            this.helpMenu.Text = "&Help";
            // 
            // toolStripMenuHelpContent
            // 
            this.toolStripMenuHelpContent.Name = "toolStripMenuHelpContent";
            this.toolStripMenuHelpContent.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuHelpContent.Text = "Help Content";
            this.toolStripMenuHelpContent.Click += new System.EventHandler(this.toolStripMenuHelpContent_Click);
            // 
            // Doc_ToolStripButton
            // 
            this.Doc_ToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("Doc_ToolStripButton.Image")));
            this.Doc_ToolStripButton.ImageTransparentColor = System.Drawing.Color.Black;
            this.Doc_ToolStripButton.Margin = new System.Windows.Forms.Padding(30, 1, 0, 2);
            this.Doc_ToolStripButton.Name = "Doc_ToolStripButton";
            this.Doc_ToolStripButton.Size = new System.Drawing.Size(108, 22);
            this.Doc_ToolStripButton.Tag = "";
            this.Doc_ToolStripButton.Text = "Documentation";
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            fileMenu,
            viewMenu,
            this.toolsMenu,
            windowsMenu,
            this.helpMenu});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.MdiWindowListItem = windowsMenu;
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(792, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "MenuStrip";
            // 
            // toolsMenu
            // 
            this.toolsMenu.Name = "toolsMenu";
            this.toolsMenu.Size = new System.Drawing.Size(44, 20);
            this.toolsMenu.Text = "&Tools";
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            BOM_toolStripButton,
            toolStripSeparator6,
            schematic_toolStripButton,
            this.InputStage_toolStripDropDownButton,
            toolStripSeparator7,
            this.Switching_toolStripDropDownButton,
            toolStripSeparator10,
            this.LampStage_toolStripDropDownButton,
            this.Doc_ToolStripButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(792, 25);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "ToolStrip";
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 549);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(792, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "StatusStrip";
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Image = global::LightingExplorer.Properties.Resources.Properties;
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(173, 22);
            this.toolStripMenuItem7.Text = "Inductor Design...";
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Image = global::LightingExplorer.Properties.Resources.Properties;
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(173, 22);
            this.toolStripMenuItem10.Text = "Inductor Design...";
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Image = global::LightingExplorer.Properties.Resources.Properties;
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(173, 22);
            this.toolStripMenuItem12.Text = "Inductor Design...";
            // 
            // MainFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 571);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainFrame";
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.Text = "Ligthing Solution MainFrame";
            this.Load += new System.EventHandler(this.MainFrame_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolTip ToolTip;
        private System.Windows.Forms.ToolStripDropDownButton Doc_ToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem helpMenu;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuHelpContent;
        protected System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem ind_des_toolStripMenuItem;
        protected System.Windows.Forms.ToolStripDropDownButton InputStage_toolStripDropDownButton;
        protected System.Windows.Forms.ToolStripDropDownButton Switching_toolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        protected System.Windows.Forms.ToolStripDropDownButton LampStage_toolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem toolsMenu;
    }
}
