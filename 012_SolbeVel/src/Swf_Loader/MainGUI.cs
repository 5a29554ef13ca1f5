/*
 * Collects a ballast specification in a two-column form, turns it into an XML string and starts
 * the chosen engine executable from the launcher's own folder. The constructor fills the table one
 * pair at a time through AddRow and then adds a button bar that spans both columns. The "New
 * design" button runs NewDesign, which reads SpecText and puts it on the clipboard before it
 * starts the engine process. The remaining buttons hand off to LightingSolution, to the help
 * handling of the form or of HelpAssistant, or close the window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using HelpServices;
using LightingExplorer;

namespace Swf_Loader
{
    /// <summary>
    /// The launcher's main window: a new ballast is described here and handed to the chosen
    /// engine through the clipboard, which the engine reads when started with no argument.
    /// </summary>
    public class MainGUI : Form
    {
        /// <summary>
        /// With ColumnCount 2, controls fill the table left to right, so each caption and value
        /// pair from AddRow becomes one row; a single extra control would shift every later pair by
        /// one cell.
        /// </summary>
        TableLayoutPanel m_table = new TableLayoutPanel();
        ComboBox m_line = new ComboBox();
        CheckBox m_pfc = new CheckBox();
        CheckBox m_coldIgnition = new CheckBox();
        /// <summary>
        /// NumericUpDown keeps its default Minimum of 0, so these fields accept no negative values,
        /// which includes ambient temperature.
        /// </summary>
        NumericUpDown m_ta = Number(70, 0);
        TextBox m_lampName = new TextBox();
        NumericUpDown m_power = Number(54, 1);
        NumericUpDown m_vrun = Number(167, 1);
        /// <summary>
        /// Three decimal places, so the 0.5 A default is shown as 0.500.
        /// </summary>
        NumericUpDown m_iph = Number(0.5m, 3);
        NumericUpDown m_maxVph = Number(300, 1);
        NumericUpDown m_vign = Number(600, 1);
        NumericUpDown m_cvign = Number(900, 1);
        ComboBox m_engine = new ComboBox();

        public MainGUI()
        {
            Text = Application.ProductName;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            HelpAssistant.AssociateHelp(this);

            m_table.ColumnCount = 2;
            m_table.AutoSize = true;
            m_table.Padding = new Padding(8);
            // DropDownList allows only listed items, and SelectedIndex is set below for both
            // boxes, so SelectedItem is never null: the string cast in SpecText and the file name
            // in NewDesign always get a listed value.
            m_line.DropDownStyle = m_engine.DropDownStyle = ComboBoxStyle.DropDownList;
            m_line.Items.AddRange(new object[] { "Euro", "Usa", "Wide" });
            m_line.SelectedIndex = 0;
            m_pfc.Checked = true;
            m_lampName.Text = "T5 HO 54W";
            m_lampName.Width = 150;
            // Each engine name becomes a file name in NewDesign: selecting L6574 starts L6574.exe
            // in Application.StartupPath.
            m_engine.Items.AddRange(new object[] { "L6569", "L6574", "L6585" });
            m_engine.SelectedIndex = 1;

            AddRow("Line range", m_line);
            AddRow("PFC", m_pfc);
            AddRow("Cold ignition", m_coldIgnition);
            AddRow("Ambient temperature (°C)", m_ta);
            AddRow("Lamp", m_lampName);
            AddRow("Power (W)", m_power);
            AddRow("Run voltage (V peak)", m_vrun);
            AddRow("Preheat current (A rms)", m_iph);
            AddRow("Max preheat voltage (V peak)", m_maxVph);
            AddRow("Ignition voltage (V peak)", m_vign);
            AddRow("Cold ignition voltage (V peak)", m_cvign);
            AddRow("Engine (L6574, L6585 need PFC)", m_engine);

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.AutoSize = true;
            buttons.Controls.AddRange(new Control[] {
                Button("New design", delegate { NewDesign(); }),
                Button("Open solution", delegate { LightingSolution.OpenSolution(null); }),
                Button("Help", delegate { OnHelpRequested(new HelpEventArgs(System.Drawing.Point.Empty)); }),
                Button("About", delegate { HelpAssistant.ShowAbout(); }),
                Button("Exit", delegate { Close(); }) });
            m_table.Controls.Add(buttons);
            // Without the span, the button bar would take only the left cell of the last row.
            m_table.SetColumnSpan(buttons, 2);
            Controls.Add(m_table);
        }

        /// <summary>
        /// Maximum is set before Value because setting Value outside Minimum..Maximum throws
        /// ArgumentOutOfRangeException, and with the default Maximum of 100, defaults such as 167,
        /// 300, 600 or 900 would be rejected.
        /// </summary>
        static NumericUpDown Number(decimal value, int decimals)
        {
            NumericUpDown number = new NumericUpDown();
            number.DecimalPlaces = decimals;
            number.Maximum = 10000;
            number.Value = value;
            return number;
        }

        static Button Button(string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.AutoSize = true;
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Adds the label first and the value second; the two-column table depends on that order to
        /// keep each caption on the left.
        /// </summary>
        void AddRow(string caption, Control value)
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            m_table.Controls.Add(label);
            m_table.Controls.Add(value);
        }

        /// <summary>
        /// The specification as an engine reads it from the clipboard (root spelled BallstSpec).
        /// </summary>
        internal string SpecText
        {
            get
            {
                // The element is created by the document but never appended to it, so OuterXml
                // returns the single BallstSpec element with its Lamp child and no XML
                // declaration.
                XmlDocument doc = new XmlDocument();
                XmlElement spec = doc.CreateElement("BallstSpec");
                spec.SetAttribute("Line", (string)m_line.SelectedItem);
                // XmlConvert writes booleans as lower-case "true" or "false", and decimals without
                // culture formatting, with "." as separator, so the text reads the same on any
                // locale.
                spec.SetAttribute("PFC", XmlConvert.ToString(m_pfc.Checked));
                spec.SetAttribute("ColdIgnition", XmlConvert.ToString(m_coldIgnition.Checked));
                spec.SetAttribute("Ta", XmlConvert.ToString(m_ta.Value));
                XmlElement lamp = doc.CreateElement("Lamp");
                lamp.SetAttribute("Name", m_lampName.Text);
                lamp.SetAttribute("Power", XmlConvert.ToString(m_power.Value));
                lamp.SetAttribute("Vrun", XmlConvert.ToString(m_vrun.Value));
                lamp.SetAttribute("Iph", XmlConvert.ToString(m_iph.Value));
                // XML attribute names are case-sensitive, so "maxVph" with a lower-case first
                // letter differs from every other lamp attribute name, and a reader must match it
                // exactly.
                lamp.SetAttribute("maxVph", XmlConvert.ToString(m_maxVph.Value));
                lamp.SetAttribute("Vign", XmlConvert.ToString(m_vign.Value));
                lamp.SetAttribute("CVign", XmlConvert.ToString(m_cvign.Value));
                spec.AppendChild(lamp);
                return spec.OuterXml;
            }
        }

        /// <summary>
        /// The window stays open: the X clipboard lives only while its owner runs.
        /// </summary>
        void NewDesign()
        {
            // The clipboard is filled before the process starts, so the specification is already
            // there when the engine first runs; SpecText always yields a non-empty element, so
            // SetText never gets empty text.
            Clipboard.SetText(SpecText);
            // SelectedItem is an object, and concatenating it uses ToString, giving for example
            // "L6585.exe"; Process.Start throws Win32Exception if that file is missing.
            Process.Start(Path.Combine(Application.StartupPath, m_engine.SelectedItem + ".exe"));
        }
    }
}
