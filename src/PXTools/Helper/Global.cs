using System;
using System.Xml;

namespace PuntoExe.Patterns.PXTools.Helper
{
	/// <summary>
	/// Reads the attributes of instance nodes.
	/// </summary>
	public class Global
	{
		private Global()
		{
		}

		// The attribute's value, "" when absent.
		public static string AttributeValue(XmlNode node, string name)
		{
			XmlAttribute attribute = node.Attributes[name];
			if (attribute == null)
				return "";
			return attribute.Value;
		}

		public static string NodeName(XmlNode node)
		{
			return AttributeValue(node, "name");
		}

		public static string NodeDescription(XmlNode node)
		{
			return AttributeValue(node, "description");
		}
	}
}
