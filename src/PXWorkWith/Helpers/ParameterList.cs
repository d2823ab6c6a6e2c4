using System;
using System.Xml;
using PuntoExe.Patterns.PXTools.Helper;

namespace PuntoExe.Patterns.PXWorkWith.Helpers
{
	/// <summary>
	/// The layout's parameters: attributes, or variables with a leading "&amp;".
	/// </summary>
	public class ParameterList
	{
		private XmlNodeList m_Parameters;

		public ParameterList(XmlNodeList parameters)
		{
			m_Parameters = parameters;
		}

		public bool IncludesAttributes()
		{
			return WhereCondition() != string.Empty;
		}

		// Each attribute parameter as "Name = &Name", joined by " and ".
		public string WhereCondition()
		{
			string where = "";
			foreach (XmlNode parameter in m_Parameters)
			{
				string name = Global.NodeName(parameter);
				if (name.StartsWith("&"))
					continue;
				if (where != string.Empty)
					where += " and ";
				where += name + " = &" + name;
			}
			return where;
		}
	}
}
