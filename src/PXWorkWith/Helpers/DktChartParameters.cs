/*
 * Gives the chart template what it reads of one instance: the object name and its own events and
 * conditions from the instance root, and the layout from the parent of the modes node. Each layout
 * property runs its XPath again on every read and wraps the result in a new helper, so nothing is
 * cached and each read sees the XML as it is then.
 */
using System;
using System.Xml;
using PuntoExe.Patterns.PXTools.Helper;
using PuntoExe.Patterns.PXWorkWith.Objects;
using PuntoExe.Patterns.PXWorkWith.Renderers;

namespace PuntoExe.Patterns.PXWorkWith.Helpers
{
	/// <summary>
	/// What the chart template reads of the instance, the modes node and its layout.
	/// </summary>
	public class DktChartParameters
	{
		private PXWorkWithInstance m_Instance;
		/// <summary>
		/// The layout is taken to be this node's parent, so the modes element must sit directly
		/// inside the element that holds pageSize, parameters, orders and codes.
		/// </summary>
		private XmlNode m_Modes;

		public DktChartParameters(PXWorkWithInstance inst, ModesElement modes, XmlNode modesNode)
		{
			m_Instance = inst;
			m_Modes = modesNode;
		}

		public XmlNode Modes
		{
			get
			{
				return m_Modes;
			}
		}

		public XmlNode LayoutNode
		{
			get
			{
				return m_Modes.ParentNode;
			}
		}

		public string ObjectName
		{
			get
			{
				return Global.NodeName(m_Instance.RootNode);
			}
		}

		// The layout's page size, "&PageRows" when empty or "<default>".
		public string PageSize
		{
			get
			{
				string pageSize = Global.AttributeValue(LayoutNode, "pageSize");
				// A literal "&PageRows" attribute passes through unchanged, the same text the
				// defaults give, and "10" gives "10".
				if (pageSize == string.Empty || pageSize == "<default>")
					return "&PageRows";
				return pageSize;
			}
		}

		public ParameterList ParameterList
		{
			get
			{
				return new ParameterList(LayoutNode.SelectNodes("parameters/parameter"));
			}
		}

		public XmlNodeList FilterVariables
		{
			get
			{
				return LayoutNode.SelectNodes("filter/variables/variable");
			}
		}

		public bool HasOrder
		{
			get
			{
				// Runs the same query as OrderOptions, so true exactly when OrderOptions has at
				// least one order to write.
				return LayoutNode.SelectNodes("orders/order").Count > 0;
			}
		}

		public OrderOptions OrderOptions
		{
			get
			{
				return new OrderOptions(LayoutNode.SelectNodes("orders/order"));
			}
		}

		public CodesData CodesData
		{
			get
			{
				return new CodesData(LayoutNode);
			}
		}

		public bool HasCustomVariables
		{
			get
			{
				// The descendant step counts variables nested inside groups as well as direct
				// ones.
				return LayoutNode.SelectNodes("attributes//variable").Count > 0;
			}
		}

		public TemplateHelper TemplateHelper
		{
			get
			{
				// Built over the instance root, not the layout, so its events and conditions
				// belong to the object rather than to this selection.
				return new TemplateHelper(m_Instance.RootNode);
			}
		}
	}
}
