/*
 * Reads an XML attribute as a double or a boolean, returning the supplied default when the
 * attribute is null or its text fails to parse, since every exception is swallowed.
 */
using System.Xml;
using Lighting_Solution;

namespace WeldeLor
{
	internal class Utility
	{
		public static double LoadDouble(XmlAttribute attr, double initValue)
		{
            double tmp = initValue;
            try { tmp = XmlConvert.ToDouble(attr.InnerXml); }
            catch { }

			return tmp;
		}

        public static bool LoadBoolean(XmlAttribute attr, bool initValue)
		{
			bool tmp = initValue;
			try { tmp = XmlConvert.ToBoolean(attr.InnerXml); }
			catch { }

			return tmp;
		}
	}
}
