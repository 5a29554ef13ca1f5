/*
 * Checks how a ballast spec is read from XML and written back. Spec is a complete spec that the
 * other test classes also use, and Node turns XML text into its root element. The line attribute
 * fixes the input voltage range and frequency, and a spec without its line or lamp power is
 * refused.
 */
using System.Xml;
using ProductDefinition;
using Xunit;

namespace Tests
{
    public class ProductDefinitionTests
    {
        internal const string Spec =
            "<BallastSpec Line=\"Euro\" PFC=\"true\" ColdIgnition=\"false\" Ta=\"70\">" +
            "<Lamp Name=\"T5 HO 54W\" Power=\"54\" Vrun=\"167\" Iph=\"0.5\" maxVph=\"300\" Vign=\"600\" CVign=\"900\"/>" +
            "</BallastSpec>";

        internal static XmlNode Node(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        [Fact]
        public void SavedSpecReadsBackWithSameValues()
        {
            CProduct product = new CProduct(Node(Spec));
            XmlNode root = Node("<Solution/>");
            // Save appends a BallastSpec element under the given root, where it is found again by
            // name.
            product.Save(root);
            CProduct again = new CProduct(root.SelectSingleNode("BallastSpec"));

            Assert.Equal(CProduct.LineRangeValues.euro, again.LineRange);
            // Neither voltage nor frequency appears in the spec; the Euro line alone gives 185–265
            // V at 50 Hz.
            Assert.Equal(185, again.VinMin);
            Assert.Equal(265, again.VinMax);
            Assert.Equal(50, again.LineFreq);
            Assert.True(again.UsePFC);
            Assert.False(again.ColdIgnition);
            Assert.Equal(70, again.Ta);
            Assert.Equal("T5 HO 54W", again.Lamp.Name);
            Assert.Equal(54, again.Lamp.Prun);
            Assert.Equal(167, again.Lamp.Vrun);
            Assert.Equal(0.5, again.Lamp.IphRMS);
            Assert.Equal(300, again.Lamp.maxVph);
            Assert.Equal(600, again.Lamp.Vign);
            Assert.Equal(900, again.Lamp.CVign);
            Assert.Equal(258.2, again.Lamp.R);
        }

        [Fact]
        public void SpecWithoutLineOrPowerIsBadDefinition()
        {
            // Dropping either the line or the lamp power makes the spec invalid.
            Assert.Throws<BadProductDefinition>(() => new CProduct(Node(Spec.Replace("Line=\"Euro\"", ""))));
            Assert.Throws<BadProductDefinition>(() => new CProduct(Node(Spec.Replace("Power=\"54\"", ""))));
        }

        [Fact]
        public void OtherLineIsWideAndUsaIsSixtyHertz()
        {
            // A line name other than Euro or Usa reads as the wide range, 80–265 V.
            CProduct wide = new CProduct(Node(Spec.Replace("Euro", "Japan")));
            CProduct usa = new CProduct(Node(Spec.Replace("Euro", "Usa")));

            Assert.Equal(CProduct.LineRangeValues.wide, wide.LineRange);
            Assert.Equal(80, wide.VinMin);
            Assert.Equal(265, wide.VinMax);
            Assert.Equal(60, usa.LineFreq);
            Assert.Equal(140, usa.VinMax);
        }
    }
}
