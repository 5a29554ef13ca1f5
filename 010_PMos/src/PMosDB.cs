/*
 * Loads the device catalogue once into a shared list sorted for display. The catalogue is
 * PMosDB.xml in the assembly's content folder. A PMos element becomes a PMOS only when all twelve
 * attributes are present, non-empty and parsable; any other element is skipped without notice. If
 * the file fails to load, the list stays empty and Version stays an empty string. The static
 * constructor runs on first use of the class, so both members are filled before either is read.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace PMos
{
  public class PmosDB
  {
    #region static members
    private static string version;
    public static readonly List<PMOS> SortedPMos = new List<PMOS>();
    /// <summary>
    /// Order: higher Vdss first, then higher Rds0, Rtja and Rtjc, then names ascending. Example: a
    /// 600 V part sorts before a 500 V part whatever its other values.
    /// </summary>
    public static int Compare(PMOS a, PMOS b)
    {
      if (a.Vdss > b.Vdss) return -1;
      else if (a.Vdss < b.Vdss) return 1;

      if (a.Rds0 > b.Rds0) return -1;
      else if (a.Rds0 < b.Rds0) return 1;

      if (a.Rtja > b.Rtja) return -1;
      else if (a.Rtja < b.Rtja) return 1;

      if (a.Rtjc > b.Rtjc) return -1;
      else if (a.Rtjc < b.Rtjc) return 1;

      return a.Name.CompareTo(b.Name);

    }

    static PmosDB()
    {
      version = "";

      XmlDocument document = new XmlDocument();
      string path = PMosTable.ContentFilePath("PMosDB.xml");
      try
      {
        document.Load(path);
        XmlElement rootElement = document.DocumentElement;
        if (rootElement != null)
        {
          XmlAttributeCollection rootAttrb = rootElement.Attributes;
          XmlAttribute atrb = rootAttrb["Version"];
          DateTime theTime;
          // Version stays empty unless the root's Version attribute parses as a date; the raw text
          // is kept, not the parsed value.
          if ((atrb != null) && (atrb.InnerXml != string.Empty) && DateTime.TryParse(atrb.InnerXml, out theTime))
          {
            version = atrb.InnerXml;
          }

          XmlNodeList listPMOS = rootElement.GetElementsByTagName("PMos");

          foreach (XmlNode node in listPMOS)
          {
            // This try is per element, so a malformed number drops only this device.
            try
            {
              XmlAttributeCollection attributes = node.Attributes;

              atrb = attributes["Name"];
              // A missing or empty attribute skips the element; the same check repeats for every
              // field.
              if ((atrb == null) || (atrb.InnerXml == string.Empty)) continue;
              string name = atrb.InnerXml;

              atrb = attributes["Package"];
              if ((atrb == null) || (atrb.InnerXml == string.Empty)) continue;
              string package = atrb.InnerXml;

              atrb = attributes["VDSS"];
              if ((atrb == null) || (atrb.InnerXml == string.Empty)) continue;
              // XmlConvert reads the invariant number format, so the file uses '.' as decimal
              // point whatever the user's culture.
              double VDSS = XmlConvert.ToDouble(atrb.InnerXml);

              atrb = attributes["RdsOn"];
              if ((atrb == null) || (atrb.InnerXml == string.Empty)) continue;
              double RdsOn = XmlConvert.ToDouble(atrb.InnerXml);

              atrb = attributes["RTja"];
              if ((atrb == null) || (atrb.InnerXml == string.Empty)) continue;
              double RTja = XmlConvert.ToDouble(atrb.InnerXml);

              atrb = attributes["RTjc"];
              if ((atrb == null) || (atrb.InnerXml == string.Empty)) continue;
              double RTjc = XmlConvert.ToDouble(atrb.InnerXml);

              atrb = attributes["Coss"];
              if ((atrb == null) || (atrb.InnerXml == string.Empty)) continue;
              double Coss = XmlConvert.ToDouble(atrb.InnerXml);

              atrb = attributes["Ciss_min"];
              if ((atrb == null) || (atrb.InnerXml == string.Empty)) continue;
              double Ciss_min = XmlConvert.ToDouble(atrb.InnerXml);

              atrb = attributes["Ciss_max"];
              if ((atrb == null) || (atrb.InnerXml == string.Empty)) continue;
              double Ciss_max = XmlConvert.ToDouble(atrb.InnerXml);

              atrb = attributes["Vgsp"];
              if ((atrb == null) || (atrb.InnerXml == string.Empty)) continue;
              double Vgsp = XmlConvert.ToDouble(atrb.InnerXml);

              atrb = attributes["Q1"];
              if ((atrb == null) || (atrb.InnerXml == string.Empty)) continue;
              double Q1 = XmlConvert.ToDouble(atrb.InnerXml);

              atrb = attributes["Q2"];
              if ((atrb == null) || (atrb.InnerXml == string.Empty)) continue;
              double Q2 = XmlConvert.ToDouble(atrb.InnerXml);

              PMOS pmos = new PMOS(name, package, VDSS, RdsOn, RTja, RTjc, Coss, Ciss_min, Ciss_max, Vgsp, Q1, Q2);

              SortedPMos.Add(pmos);
            }
            catch
            {
            }
          }
        }
        // Sorting runs once after all elements are read, and only if the file loaded.
        SortedPMos.Sort(Compare);
      }
      catch
      {
      }
    }

    public static string Version { get { return version; } }
    #endregion static members
  }
}
