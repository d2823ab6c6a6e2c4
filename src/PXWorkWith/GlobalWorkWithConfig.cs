using System;
using System.Xml;

namespace PuntoExe.Patterns.PXWorkWith
{
	/// <summary>
	/// The work with settings of the pattern.
	/// </summary>
	public class GlobalWorkWithConfig
	{
		private static GlobalWorkWithConfig m_Config;
		private XmlDocument m_Settings;

		private GlobalWorkWithConfig(XmlDocument settings)
		{
			m_Settings = settings;
		}

		public static GlobalWorkWithConfig Config
		{
			get
			{
				return m_Config;
			}
		}

		public static void FromXml(XmlDocument settings)
		{
			m_Config = new GlobalWorkWithConfig(settings);
		}

		// The ContextVariable nodes, each with Name and LoadProcedure children.
		public XmlNodeList ContextVariables()
		{
			return m_Settings.DocumentElement.SelectNodes("ContextVariables/ContextVariable");
		}
	}
}
