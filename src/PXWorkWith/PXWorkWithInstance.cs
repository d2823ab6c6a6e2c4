using System;
using System.Xml;
using Artech.Packages.Patterns.Objects;

namespace PuntoExe.Patterns.PXWorkWith
{
	/// <summary>
	/// The typed instance over the instance document.
	/// </summary>
	public class PXWorkWithInstance
	{
		private XmlDocument m_Document;

		private PXWorkWithInstance(XmlDocument document)
		{
			m_Document = document;
		}

		public static PXWorkWithInstance Load(PatternInstance instance)
		{
			return new PXWorkWithInstance(instance.PatternPart.ToXmlDocument());
		}

		public XmlNode RootNode
		{
			get
			{
				return m_Document.DocumentElement;
			}
		}

		// The element of type T over the node at the element's path.
		public T GetElement<T>(PatternInstanceElement element)
		{
			XmlNode node = m_Document.SelectSingleNode(element.InternalPath);
			return (T)Activator.CreateInstance(typeof(T), new object[] { node });
		}
	}
}
