/*
 * Reads an object's standard event code and Where conditions from the instance root. Both the
 * start and the end code go through EventCode, which matches the event by the enum member's name,
 * so the name attribute must read Start, Refresh or Load exactly.
 */
using System;
using System.Xml;
using PuntoExe.Patterns.PXTools.Helper;

namespace PuntoExe.Patterns.PXWorkWith.Renderers
{
	/// <summary>
	/// Reads the object's own events and conditions from the instance root.
	/// </summary>
	public class TemplateHelper
	{
		private XmlNode m_Root;

		public TemplateHelper(XmlNode root)
		{
			m_Root = root;
		}

		public string GetObjectStandardEventStartCode(StandardEvent standardEvent)
		{
			return EventCode(standardEvent, "start");
		}

		public string GetObjectStandardEventEndCode(StandardEvent standardEvent)
		{
			return EventCode(standardEvent, "end");
		}

		// One Where line for each condition of the object.
		public string GetObjectWhereConditions()
		{
			string conditions = "";
			// Conditions come out in document order; with none the result is "".
			foreach (XmlNode condition in m_Root.SelectNodes("conditions/condition"))
			{
				if (conditions != string.Empty)
					conditions += "\n";
				conditions += "Where " + Global.AttributeValue(condition, "value");
			}
			return conditions;
		}

		private string EventCode(StandardEvent standardEvent, string part)
		{
			// For Refresh and "end" the path is events/event[@name='Refresh']/end; a missing event
			// or a missing part gives "".
			XmlNode node = m_Root.SelectSingleNode("events/event[@name='" + standardEvent.ToString() + "']/" + part);
			if (node == null)
				return "";
			return node.InnerText;
		}
	}
}
