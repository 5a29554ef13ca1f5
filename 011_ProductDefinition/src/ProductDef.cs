/*
 * Builds a ballast product specification from an XML node and writes it back out. The constructor
 * runs Init, which reads the Line attribute into an input-voltage range and line frequency, then
 * reads the optional PFC, Dimmer, ColdIgnition and Ta attributes, and then the Lamp child's
 * attributes into a CLamp. Any failure while reading is rethrown as BadProductDefinition. Save
 * writes the same attribute names that Init reads, so its output can be loaded again.
 */
using System;
using System.Xml;

namespace ProductDefinition
{
	public class CLamp
	{
		private readonly double _maxVph;
		private readonly double _Iph;
		private readonly double _Iph_rms;
		private readonly double _Vign;
		private readonly double _CVign;
		private readonly double _Vrun;
		private readonly double _Prun;
		private readonly double _R;
		private string _name;
		
		public CLamp(string name, double maxVph, double Iph_rms, double Vign, double Vrun, double Prun)
		{
			_name = name;
			_maxVph = maxVph;
			// Converts RMS current to peak by multiplying by √2; for example, 0.4 A RMS gives
			// about 0.566 A peak.
			_Iph = Iph_rms * Math.Sqrt(2);
			_Iph_rms = Iph_rms;
			_Vign = Vign;
			_Vrun = Vrun;
			_Prun = Prun;
			// Computes Vrun²/(2·Prun), rounded to one decimal. For example, Vrun 100 and Prun 35
			// give 10000/70 = 142.857, stored as 142.9. A NaN Vrun makes R NaN.
			_R = Math.Round(_Vrun * _Vrun / (2 * _Prun),1);
		}
		
		/// <summary>
		/// Runs the six-argument constructor first and then sets CVign. When the six-argument form
		/// is used on its own, CVign stays 0.
		/// </summary>
		public CLamp(string name, double maxVph, double Iph_rms, double Vign, double CVign,double Vrun, double Prun):this(name, maxVph, Iph_rms, Vign, Vrun, Prun)
		{
			_CVign = CVign;
		}
		
	#region  Properties
		
		public string Name
		{
			get {return _name;}
		}
		
		public double Iph
		{
			get {return _Iph;}
		}
		
		public double maxVph
		{
			get {return _maxVph;}
		}

		public double IphRMS
		{
			get {return _Iph_rms;}
		}
		
		public double Vign
		{
			get {return _Vign;}
		}

		public double CVign
		{
			get {return _CVign;}
		}		
		
		public double Vrun
		{
			get {return _Vrun;}
		}
		
		public double Prun
		{
			get {return _Prun;}
		}
		
		public double R
		{
			get {return _R;}
		}
		
	#endregion
	}
	
	
	public class BadProductDefinition : Exception
	{
		private const string baseMsg = "Bad Product Specification Format!";
		
		public BadProductDefinition() : base(baseMsg){}
		/// <summary>
		/// Builds the message as the base text, a newline, and then the reason.
		/// </summary>
		public BadProductDefinition(string reason) : base(string.Format("{2}{1}{0}", 
			reason, Environment.NewLine, baseMsg))
		{}
	}
	
	
	public delegate void SimpleEventHandler();
	
	
	public class CProduct
	{
		/// <summary>
		/// These defaults are always replaced, because Init always calls InitLineRangeProperties.
		/// </summary>
		private double m_Vin_min = 80;
		private double m_Vin_max = 265;
		private int m_line_freq = 50;
		private LineRangeValues m_lineRange;
		
		/// <summary>
		/// The aliases share their underlying values, so European, AC230 and EU are all equal to
		/// euro, and strLine sees only three distinct values.
		/// </summary>
		public enum LineRangeValues {euro, usa, wide, European = euro, American = usa, AC230 = euro, AC115 = usa, EU = euro, USA = usa};
		
		private bool usePFC;
		private bool useDimmer;
		private bool coldIgnition;
		public double Ta = 70;
		public string Tag;

		private CLamp m_lamp;

	#region "Constructors"
		public CProduct(XmlNode ballastSpec)
		{
			try
			{
				Init(ballastSpec);
			}
			catch
			{
				// Replaces every failure from Init with BadProductDefinition, dropping the
				// original exception and its message. Causes include a missing Line attribute,
				// Lamp node, Name or Power, and an unparsable number.
				throw new BadProductDefinition();
			}
		}
		#endregion

	#region "Publics"
		public void Save(XmlNode node)
		{
			XmlDocument doc = node.OwnerDocument;
			
			XmlElement ballast = doc.CreateElement("BallastSpec");
			ballast.SetAttribute("Line", strLine);
			ballast.SetAttribute("PFC", XmlConvert.ToString(usePFC));
			ballast.SetAttribute("Dimmer", XmlConvert.ToString(useDimmer));
			ballast.SetAttribute("ColdIgnition", XmlConvert.ToString(coldIgnition));
			ballast.SetAttribute("Ta", XmlConvert.ToString(Ta));
			
			XmlElement lamp = doc.CreateElement("Lamp");
			lamp.SetAttribute("Name", Lamp.Name);
			lamp.SetAttribute("Power", XmlConvert.ToString(Lamp.Prun));
			lamp.SetAttribute("maxVph", XmlConvert.ToString(Lamp.maxVph));
			lamp.SetAttribute("Iph", XmlConvert.ToString(Lamp.IphRMS));
			lamp.SetAttribute("Vign", XmlConvert.ToString(Lamp.Vign));
			lamp.SetAttribute("CVign", XmlConvert.ToString(Lamp.CVign));
			lamp.SetAttribute("Vrun", XmlConvert.ToString(Lamp.Vrun));
			ballast.AppendChild(lamp);
			
			node.AppendChild(ballast);
			
		}
	#endregion

	#region "Initialization"
		
		private void Init(XmlNode ballastSpec)
		{
			XmlAttributeCollection propList = ballastSpec.Attributes;

			// Line is required. If it is absent, the indexer returns null and InnerXml throws.
			string lineRange = propList["Line"].InnerXml;
			InitLineRangeProperties(lineRange);
	
			// PFC, Dimmer and ColdIgnition default to false when absent, and Ta keeps 70.
			XmlAttribute tmpAttrib = propList["PFC"];
			if(tmpAttrib != null)
				usePFC = XmlConvert.ToBoolean(tmpAttrib.InnerXml);
				
			tmpAttrib = propList["Dimmer"];
			if(tmpAttrib != null)
				useDimmer = XmlConvert.ToBoolean(tmpAttrib.InnerXml);
				
			tmpAttrib = propList["ColdIgnition"];
			if(tmpAttrib != null)
				coldIgnition = XmlConvert.ToBoolean(tmpAttrib.InnerXml);

			tmpAttrib = propList["Ta"];
			if(tmpAttrib != null)
				Ta = XmlConvert.ToDouble(tmpAttrib.InnerXml);
	
			XmlAttributeCollection lampProps = ballastSpec.SelectSingleNode("Lamp").Attributes;

			XmlAttribute maxVph = lampProps["maxVph"];
			// An absent or empty lamp value becomes NaN instead of throwing; a non-numeric value
			// still throws.
			double lampMaxVph = maxVph != null && maxVph.InnerXml != string.Empty ? XmlConvert.ToDouble(maxVph.InnerXml) : double.NaN;
			
			XmlAttribute Iph = lampProps["Iph"];
			double lampIph = (Iph != null && Iph.InnerXml != string.Empty) ? XmlConvert.ToDouble(Iph.InnerXml) : double.NaN;

			XmlAttribute Vign = lampProps["Vign"];
			double lampVign = Vign != null && Vign.InnerXml != string.Empty ? XmlConvert.ToDouble(Vign.InnerXml) : double.NaN;
			
			XmlAttribute CVign = lampProps["CVign"];
			double lampCVign = CVign != null && CVign.InnerXml != string.Empty ? XmlConvert.ToDouble(CVign.InnerXml) : double.NaN;
			
			XmlAttribute Vrun = lampProps["Vrun"];
			double lampVrun = Vrun != null && Vrun.InnerXml != string.Empty ? XmlConvert.ToDouble(Vrun.InnerXml) : double.NaN;

			// Name and Power must be present, and Power must be numeric; otherwise the
			// constructor's catch fires.
			m_lamp = new CLamp(lampProps["Name"].Value, lampMaxVph, lampIph, lampVign, lampCVign, 
				lampVrun, XmlConvert.ToDouble(lampProps["Power"].InnerXml));
			
			XmlNode TagNode = ballastSpec.SelectSingleNode("Tag");
			if(TagNode != null)
				Tag = TagNode.InnerXml;
		}
		#endregion

	#region "Properties"

		public LineRangeValues LineRange
		{
			get{return m_lineRange;}
		}

		public bool UsePFC
		{
			get {return usePFC;}
		}

		public bool UseDimmer
		{
			get {return useDimmer;}
		}

		public bool ColdIgnition
		{
			get {return coldIgnition;}
		}

		public CLamp Lamp
		{
			get {return m_lamp;} 
		}
		
		public double VinMin
		{
			get {return m_Vin_min;}
		}
		
		public double VinMax
		{
			get {return m_Vin_max;}
		}
	
		public int LineFreq
		{
			get {return m_line_freq;}
		}
		

		
	#endregion
	
	
		private void InitLineRangeProperties(string lineRange)
		{
			// Matching is case-sensitive, so "euro" or any other text falls to the default: wide,
			// 80–265 V, 50 Hz.
			switch(lineRange)
			{
				case "Euro":
					this.m_lineRange = LineRangeValues.euro;
					this.m_Vin_min = 185; 
					this.m_Vin_max = 265;
					this.m_line_freq = 50;
					break;
				
					case "Usa":
					this.m_lineRange = LineRangeValues.usa;
					this.m_Vin_min = 80; 
					this.m_Vin_max = 140;
					this.m_line_freq = 60;
				break;
				
				default:
					m_lineRange = LineRangeValues.wide;
					m_Vin_min = 80;
					m_Vin_max = 265;
					m_line_freq = 50;
					break;
			}
		}
		
		/// <summary>
		/// The inverse of InitLineRangeProperties, so Save writes text that Init maps back to the
		/// same range. "Wide" reaches Init's default case.
		/// </summary>
		private string strLine
		{
			get
			{
				switch(m_lineRange)
				{
					case LineRangeValues.euro:
						return "Euro";
					
					case LineRangeValues.usa:
						return "Usa";
					
					default:
						return "Wide";
				}
			}
			
		}
	}
}
