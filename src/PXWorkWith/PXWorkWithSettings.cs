using System;
using System.Xml;
using Artech.Architecture.Common.Objects;

namespace PuntoExe.Patterns.PXWorkWith
{
	/// <summary>
	/// The pattern settings that the model holds.
	/// </summary>
	public class PXWorkWithSettings
	{
		private XmlDocument m_Document;

		private PXWorkWithSettings(XmlDocument document)
		{
			m_Document = document;
		}

		// A model that holds no settings gives an empty Settings document.
		public static PXWorkWithSettings Get(KBModel model)
		{
			XmlDocument document = model.PatternSettings;
			if (document == null)
			{
				document = new XmlDocument();
				document.LoadXml("<Settings/>");
			}
			return new PXWorkWithSettings(document);
		}

		public XmlDocument ToXmlDocument()
		{
			return m_Document;
		}
	}
}
