// Plain stand-in of the host's pattern instance element: the host is not rebuilt.
using System;

namespace Artech.Packages.Patterns.Objects
{
	public class PatternInstanceElement
	{
		private string m_InternalPath;

		public PatternInstanceElement(string internalPath)
		{
			m_InternalPath = internalPath;
		}

		// The XPath of the element in the instance document.
		public string InternalPath
		{
			get
			{
				return m_InternalPath;
			}
		}
	}
}
