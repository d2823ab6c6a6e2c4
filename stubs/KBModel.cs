// Plain stand-in of the host's model: the host is not rebuilt. It holds the pattern settings document.
using System;
using System.Xml;

namespace Artech.Architecture.Common.Objects
{
	public class KBModel
	{
		private XmlDocument m_PatternSettings;

		public KBModel(XmlDocument patternSettings)
		{
			m_PatternSettings = patternSettings;
		}

		// The settings the host keeps for the pattern, null when none.
		public XmlDocument PatternSettings
		{
			get
			{
				return m_PatternSettings;
			}
		}
	}
}
