// Plain stand-in of the host's pattern instance: the host is not rebuilt.
using System;
using System.Xml;
using Artech.Architecture.Common.Objects;

namespace Artech.Packages.Patterns.Objects
{
	public class PatternInstance
	{
		private KBModel m_Model;
		private PatternInstancePart m_PatternPart;

		public PatternInstance(KBModel model, string xml)
		{
			m_Model = model;
			m_PatternPart = new PatternInstancePart(xml);
		}

		// The name attribute of the instance document's root.
		public string Name
		{
			get
			{
				return m_PatternPart.ToXmlDocument().DocumentElement.GetAttribute("name");
			}
		}

		public KBModel Model
		{
			get
			{
				return m_Model;
			}
		}

		public PatternInstancePart PatternPart
		{
			get
			{
				return m_PatternPart;
			}
		}
	}
}
