using System;
using System.Xml;

namespace PuntoExe.Patterns.PXTools.Helper
{
	/// <summary>
	/// The general settings of the pattern; empty until loaded.
	/// </summary>
	public class GlobalConfigGeneral
	{
		private static GlobalConfigGeneral m_Config = new GlobalConfigGeneral(null);
		private XmlDocument m_Settings;

		private GlobalConfigGeneral(XmlDocument settings)
		{
			m_Settings = settings;
		}

		public static GlobalConfigGeneral Config
		{
			get
			{
				return m_Config;
			}
		}

		public static void FromXml(XmlDocument settings)
		{
			m_Config = new GlobalConfigGeneral(settings);
		}

		// The text of Template/name, "" when absent.
		public string Template(string name)
		{
			if (m_Settings == null)
				return "";
			XmlNode node = m_Settings.DocumentElement.SelectSingleNode("Template/" + name);
			if (node == null)
				return "";
			return node.InnerText;
		}
	}
}
