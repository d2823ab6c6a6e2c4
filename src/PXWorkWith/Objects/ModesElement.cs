using System;
using System.Xml;

namespace PuntoExe.Patterns.PXWorkWith.Objects
{
	/// <summary>
	/// The modes element of a selection: the chart settings.
	/// </summary>
	public class ModesElement
	{
		private XmlNode m_Node;

		public ModesElement(XmlNode node)
		{
			m_Node = node;
		}
	}
}
