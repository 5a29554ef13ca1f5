/*
 * Reads a solution description XML file into a bill-of-materials list, an image path and a list of
 * documentation links. The path constructor does all the work. It loads the file, resolves
 * img/@src against the file's folder, builds a CircuitPart for each named item from its info and
 * schematic location, and then collects the DocItem entries. Any exception during loading is
 * swallowed, so the fields keep whatever was filled before the failure. DocItem turns each entry
 * into a menu item holding its absolute link in Tag, or into a separator.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Bom_Schematic;

namespace LightingExplorer {
    public class SolutionLoader {
        private List<ICircuitPart> m_theBomItems = new List<ICircuitPart>();
        private string m_strImage = "";
        /// <summary>
        /// Stays null when loading fails before the links are read; DocItems then supplies an empty
        /// list.
        /// </summary>
        private ICollection<DocItem> m_docItems;
        private string m_strXmlFilePath = "";

        /// <summary>
        /// Leaves the loader with no parts, no image and no doc links.
        /// </summary>
        public SolutionLoader() {
        }
        public SolutionLoader(string dbPath) {
            m_strXmlFilePath = dbPath;
            XmlDocument doc = new XmlDocument();
            try {
                doc.Load(m_strXmlFilePath);
                XmlElement root = doc.DocumentElement;

                XmlNode imgTag = root.SelectSingleNode("img/@src");
                if (imgTag != null)
                    m_strImage = Path.Combine(Path.GetDirectoryName(dbPath), imgTag.InnerXml);

                // Matches items elements at any depth; an item without a Name attribute is
                // skipped.
                XmlNodeList items = root.SelectNodes("//items/item[@Name]");
                // An exception on one item leaves the loop and skips LoadDocLinks, but the parts
                // added before it are kept.
                foreach (XmlNode node in items) {
                    m_theBomItems.Add(new CircuitPart(
                        node.Attributes["Name"].InnerXml,     // name
                        GetInfo(node),  // info
                        GetLocation(node)   // location
                    ));
                }
                m_docItems = LoadDocLinks(root);
            } catch { }
        }

        /// <summary>
        /// Returns the internal list itself, not a copy.
        /// </summary>
        public ICollection<ICircuitPart> BomItems {
            get { return m_theBomItems; }
        }
        public string ImageFile {
            get { return m_strImage; }
        }
        public ICollection<DocItem> DocItems {
            get {
                // Returns a new empty list on every call while no links were loaded.
                return m_docItems ?? new List<DocItem>();
            }
        }

        private static Point GetLocation(XmlNode node) {
            // A Location element is used only when it has both x and y attributes.
            XmlNode loc = node.SelectSingleNode("child::Location[attribute::x and attribute::y]");
            if (loc != null)
                try { return new Point(XmlConvert.ToInt32(loc.Attributes["x"].InnerXml), XmlConvert.ToInt32(loc.Attributes["y"].InnerXml)); }
                catch { }
            // Point.Empty, that is (0,0), when there is no usable Location or a coordinate is not
            // an integer.
            return Point.Empty;
        }

        /// <summary>
        /// Lets the same parsing run on the item itself and, as a fallback, on the item it
        /// references.
        /// </summary>
        delegate ICircuitPartInfo getInfo(XmlNode node);
        private static ICircuitPartInfo GetInfo(XmlNode node) {
            XmlElement root = node.OwnerDocument.DocumentElement;
            getInfo getInfoFromNode = delegate(XmlNode _node) {
                try {
                    // With no info element that has Category, info is null, the attribute access
                    // throws, and the catch returns null.
                    XmlNode info = _node.SelectSingleNode("child::info[attribute::Category]");
                    return new StaticCircuitPartInfo(
                        info.Attributes["Category"].InnerXml,
                        (info.Attributes["Value"] != null) ? info.Attributes["Value"].InnerXml : "",
                        (info.Attributes["Description"] != null) ? info.Attributes["Description"].InnerXml : ""
                    );
                } catch {
                    return null;
                }
            };
            ICircuitPartInfo rslt = getInfoFromNode(node);
            if (rslt == null) {
                // Example: <item Name="R2"><info ref="R1"/></item> takes R1's info. Only one level
                // is followed, and a missing target gives null.
                XmlNode refTag = node.SelectSingleNode("child::info/attribute::ref");
                if (refTag != null)
                    rslt = getInfoFromNode(root.SelectSingleNode(String.Format("//child::item[attribute::Name={0}]", XPathLiteral(refTag.InnerXml))));
            }
            if (rslt == null)
                rslt = new StaticCircuitPartInfo("", "", "");
            return rslt;
        }

        /// <summary>
        /// Quotes a value as an XPath literal. Example: O'Brien gives "O'Brien", and a'b"c gives
        /// concat('a',"'",'b"c').
        /// </summary>
        private static string XPathLiteral(string value) {
            if (value.IndexOf('\'') < 0)
                return "'" + value + "'";
            if (value.IndexOf('"') < 0)
                return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        private static ICollection<DocItem> LoadDocLinks(XmlElement root) {
            List<DocItem> docs = new List<DocItem>();
            // For a document loaded from a path, BaseURI is that file's URI, so relative hrefs
            // resolve next to the XML file.
            Uri baseUri = new Uri(root.BaseURI);
            try {
                if (root != null) {
                    // The union returns nodes in document order, so separators stay in place
                    // between the links.
                    XmlNodeList docsEls = root.SelectNodes("//DocItems/DocItem[@Text and @href]|//DocItems/Separator");
                    foreach (XmlNode docItemEl in docsEls) {
                        try {
                            if (docItemEl.Name == "Separator") {
                                docs.Add(new DocItem());
                            }
                            else { 
                                XmlAttributeCollection atts = docItemEl.Attributes;
                                string text = atts["Text"].Value;
                                XmlAttribute docTypeAtt = atts["DocType"];
                                Image image = null;
                                // Only HTML and PDF get an icon; any other DocType leaves the
                                // image null.
                                if (docTypeAtt != null && docTypeAtt.InnerXml != string.Empty) {
                                    switch (docTypeAtt.InnerXml) {
                                        case "HTML": image = Properties.Resources.Html; break;
                                        case "PDF": image = Properties.Resources.PDF; break;
                                    }
                                }
                                Uri itemUri = new Uri(baseUri, atts["href"].Value);
                                string href = itemUri.ToString();
                                // The variable is reused here to hold the ToolTipText attribute.
                                docTypeAtt = atts["ToolTipText"];
                                string toolTip;
                                // The tooltip falls back to the link text when the attribute is
                                // missing or empty.
                                if (docTypeAtt == null || docTypeAtt.InnerXml == string.Empty) {
                                    toolTip = text;
                                } else {
                                    toolTip = docTypeAtt.Value;
                                }
                                docs.Add(
                                    new DocItem(
                                        text,
                                        image,
                                        href,
                                        toolTip
                                    )
                                );
                            }
                        } catch { }
                    }
                }
            } catch { }
            // A malformed entry is skipped on its own while the other entries still load.
            return docs;
        }

        /// <summary>
        /// Loads links from a separate XML file path and returns an empty list on any failure.
        /// </summary>
        private static ICollection<DocItem> LoadDocLinks(string docs) {
            try {
                XmlDocument doc = new XmlDocument();
                doc.Load(docs);
                XmlElement root = doc.DocumentElement;
                return LoadDocLinks(root);
            } catch {
                return new List<DocItem>();
            }
        }
    }

    public class DocItem {
        private string m_text;
        private Image m_image;
        private string m_href;
        private string m_toolTip;

        /// <summary>
        /// Null text is what marks this entry as a separator.
        /// </summary>
        public DocItem() {
            m_text = null;
        }

        public DocItem(string text, Image image, string href, string toolTipText) {
            m_text = text;
            m_image = image;
            m_href = href;
            m_toolTip = toolTipText;
        }

        public ToolStripItem GetToolStripItem(EventHandler onClick) {
            // Text that is null or empty gives a separator, so a DocItem with an empty Text
            // attribute renders as one too.
            if (string.IsNullOrEmpty(m_text))
                return new ToolStripSeparator();

            ToolStripItem item = new ToolStripMenuItem(m_text, m_image, onClick, m_text);
            // The click handler can read the link from the sender's Tag.
            item.Tag = m_href;
            item.ToolTipText = m_toolTip;
            return item;
        }
    }
}
