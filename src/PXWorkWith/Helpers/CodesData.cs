using System;
using System.Xml;

namespace PuntoExe.Patterns.PXWorkWith.Helpers
{
	/// <summary>
	/// The user's code of the layout, by name.
	/// </summary>
	public class CodesData
	{
		private XmlNode m_Layout;

		public CodesData(XmlNode layout)
		{
			m_Layout = layout;
		}

		// The text of the code of that name, "" when absent.
		public string GetCodeData(string name)
		{
			XmlNode code = m_Layout.SelectSingleNode("codes/code[@name='" + name + "']");
			if (code == null)
				return "";
			return code.InnerText;
		}
	}
}
