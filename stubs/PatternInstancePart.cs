// Plain stand-in of the host's pattern part: the host is not rebuilt. It holds the instance's XML.
using System;
using System.Xml;

namespace Artech.Packages.Patterns.Objects
{
	public class PatternInstancePart
	{
		private string m_Xml;

		public PatternInstancePart(string xml)
		{
			m_Xml = xml;
		}

		public XmlDocument ToXmlDocument()
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(m_Xml);
			return document;
		}
	}
}
