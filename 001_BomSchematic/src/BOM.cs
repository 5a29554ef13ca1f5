using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Bom_Schematic
{
    /// <summary>
    /// Bill of materials: one row per part, in the order of the collection. A click on a
    /// reference raises ClickOnRef with the part name as sender.
    /// </summary>
    public class BOM : Form
    {
        readonly ListView m_list;

        public event EventHandler ClickOnRef;

        public BOM(string lampName)
        {
            m_list = new ListView();
            m_list.Dock = DockStyle.Fill;
            m_list.View = View.Details;
            m_list.FullRowSelect = true;
            m_list.GridLines = true;
            m_list.Columns.Add("Reference", 90);
            m_list.Columns.Add("Category", 120);
            m_list.Columns.Add("Value", 150);
            m_list.Columns.Add("Rating", 150);
            m_list.MouseClick += new MouseEventHandler(m_list_MouseClick);
            Controls.Add(m_list);
            ClientSize = new System.Drawing.Size(540, 400);
            Text = "BOM - " + lampName;
        }

        /// <summary>
        /// Every set reads the values again, since the parts' infos compute them on each read.
        /// </summary>
        public IEnumerable<ICircuitPart> Parts
        {
            set
            {
                m_list.BeginUpdate();
                m_list.Items.Clear();
                foreach (ICircuitPart part in value)
                {
                    m_list.Items.Add(new ListViewItem(new string[] { part.Name, part.Info.Category, part.Info.Value, part.Info.Rating }));
                }
                m_list.EndUpdate();
            }
        }

        void m_list_MouseClick(object sender, MouseEventArgs e)
        {
            ListViewHitTestInfo hit = m_list.HitTest(e.Location);
            if (hit.Item != null && hit.SubItem == hit.Item.SubItems[0] && ClickOnRef != null)
            {
                ClickOnRef(hit.Item.Text, EventArgs.Empty);
            }
        }
    }
}
