using System;
using System.Xml;
using PuntoExe.Patterns.PXTools.Helper;

namespace PuntoExe.Patterns.PXWorkWith.Helpers
{
	/// <summary>
	/// The layout's orders, of which the grid selects one.
	/// </summary>
	public class OrderOptions
	{
		private XmlNodeList m_Orders;

		public OrderOptions(XmlNodeList orders)
		{
			m_Orders = orders;
		}

		// "order A B" for one order; for several, one line each with "when &OrderedBy = n".
		public string ForEachOrderExpression()
		{
			string expression = "";
			for (int i = 0; i < m_Orders.Count; i++)
			{
				if (expression != string.Empty)
					expression += "\n";
				expression += "order";
				foreach (XmlNode attribute in m_Orders[i].SelectNodes("attribute"))
					expression += " " + Global.NodeName(attribute);
				if (m_Orders.Count > 1)
					expression += " when &OrderedBy = " + (i + 1).ToString();
			}
			return expression;
		}
	}
}
