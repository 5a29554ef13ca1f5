/*
 * Loads a catalogue of ferrite cores from an XML file once, in the static constructor, into the
 * shared CoreItems list, and answers queries over it. The file is looked up in a folder beside the
 * assembly, named after it with a _files suffix. FillFerriteList and GetFerriteList sort the list
 * by name and return the cores of one series or all of them. FillFerriteSeries sorts by series and
 * collects the distinct series names. Each query reorders CoreItems in place, so its order depends
 * on the last call.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace InductorDim
{
    public class FerriteDB
    {
        /// <summary>
        /// Filled only by the static constructor; the query methods reorder it in place.
        /// </summary>
        public static readonly List<FerriteCore> CoreItems = new List<FerriteCore>();

        static FerriteDB()
        {
            // reading CoreDB.xml
            XmlDocument doc = new XmlDocument();
            // With no resolver, no external resources such as DTDs are fetched while loading.
            doc.XmlResolver = null;
            string CoreDBPath = ContentFilePath("CoreDB.xml");

            // A missing file, an empty path or malformed XML is caught here, leaving CoreItems
            // empty.
            try
            {
                doc.Load(CoreDBPath);
                XmlElement root = doc.DocumentElement;
                if (root != null)
                {
                    // Matches Core elements at any depth below the root.
                    XmlNodeList cores = root.GetElementsByTagName("Core");
                    foreach (XmlNode xn in cores)
                    {
                        try
                        {
                            XmlAttributeCollection attrs = xn.Attributes;
                            XmlAttribute att;

                            att = attrs["Series"];
                            // A missing or empty attribute skips this element without adding a
                            // core.
                            if ((att == null) || (att.InnerXml == string.Empty)) continue;
                            string Serie = att.InnerXml;
                            att = attrs["Name"];
                            if ((att == null) || (att.InnerXml == string.Empty)) continue;
                            string Name = att.InnerXml;
                            att = attrs["ae"];
                            if ((att == null) || (att.InnerXml == string.Empty)) continue;
                            // XmlConvert parses independently of the current culture, so a decimal
                            // point is expected; a bad number throws and the inner catch drops
                            // only this core.
                            double ae = XmlConvert.ToDouble(att.InnerXml);
                            att = attrs["le"];
                            if ((att == null) || (att.InnerXml == string.Empty)) continue;
                            double le = XmlConvert.ToDouble(att.InnerXml);
                            att = attrs["mlt"];
                            if ((att == null) || (att.InnerXml == string.Empty)) continue;
                            double mlt = XmlConvert.ToDouble(att.InnerXml);
                            att = attrs["wa"];
                            if ((att == null) || (att.InnerXml == string.Empty)) continue;
                            double wa = XmlConvert.ToDouble(att.InnerXml);
                            att = attrs["Bsat"];
                            if ((att == null) || (att.InnerXml == string.Empty)) continue;
                            double Bsat = XmlConvert.ToDouble(att.InnerXml);


                            FerriteCore fc = new FerriteCore(Serie, Name, ae, le, mlt, wa, Bsat);
                            CoreItems.Add(fc);

                        }
                        catch { }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// For an assembly at dir/App.dll this returns dir/App_files/fileName; with no assembly it
        /// returns an empty string.
        /// </summary>
        internal static string ContentFilePath(string fileName)
        {
            // Create path to Files folder
            System.Reflection.Assembly info = System.Reflection.Assembly.GetAssembly(typeof(FerriteDB));
            if (info != null)
            {
                string baseName = System.IO.Path.GetFileNameWithoutExtension(info.Location);
                string path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(info.Location), baseName + "_files");
                // Return path of requested file
                string returnFile = System.IO.Path.Combine(path, fileName);
                return returnFile;
            }
            return "";

        }
        
        public static void FillFerriteList(string filter, List<FerriteCore> list)
        {
            // The caller's list is emptied first, so it ends up holding only this query's results.
            list.Clear();
          
            CoreItems.Sort(
                delegate(FerriteCore a, FerriteCore b)
                {
                    return a.Name.CompareTo(b.Name);
                }
            );
            // The value "All" returns every core; any other filter must equal a series exactly,
            // case included.
            if (filter == "All")
            {
                list.AddRange(CoreItems); 
            }
            else
            {
                foreach (FerriteCore fcore in CoreItems)
                {
                    if (fcore.Serie == filter) list.Add(fcore);
                }
            }

        }

        public static List<FerriteCore> GetFerriteList(string filter)
        {
            // The cores returned are the same objects held in CoreItems, so editing them changes
            // the catalogue.
            List<FerriteCore> List = new List<FerriteCore>();

            CoreItems.Sort(
                delegate(FerriteCore a, FerriteCore b)
                {
                    return a.Name.CompareTo(b.Name);
                }
            );
            if (filter == "All")
            {
                List.AddRange(CoreItems);
            }
            else
            {
                foreach (FerriteCore fcore in CoreItems)
                {
                    if (fcore.Serie == filter) List.Add(fcore);
                }
            }
            return List;
        }

        public static void FillFerriteSeries(List<string> keys)
        {
            // Sorting by series puts equal series next to each other, which the loop below relies
            // on to add each one once.
            CoreItems.Sort(
                delegate(FerriteCore a, FerriteCore b)
                {
                    return a.Serie.CompareTo(b.Serie);
                }
            );

            // Starting from an empty string works because loaded cores never have an empty series;
            // keys is not cleared, so names are appended to whatever it already holds.
            string lastSerie = "";
            foreach (FerriteCore fcore in CoreItems)
            {
                if (fcore.Serie != lastSerie)
                {
                    lastSerie = fcore.Serie;
                    keys.Add(lastSerie);
                }
            }
        }
    }
}
