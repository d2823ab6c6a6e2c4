// Plain stand-in of the host's template engine base: the host is not rebuilt.
using System;
using System.IO;
using System.Reflection;

namespace Artech.TemplateEngine
{
	public class Template
	{
		protected TextWriter Response;
		protected bool m_NewLinePending;
		private int m_IndentLevel;

		public int IndentLevel
		{
			get
			{
				return m_IndentLevel;
			}
			set
			{
				m_IndentLevel = value;
			}
		}

		// Sets the template's public property of that name.
		public void SetProperty(string name, object value)
		{
			PropertyInfo property = GetType().GetProperty(name);
			property.SetValue(this, value, null);
		}

		public void Render(TextWriter response, ref bool newLinePending)
		{
			Response = response;
			m_NewLinePending = newLinePending;
			((ITemplateInterface)this).RenderCode(response);
			newLinePending = m_NewLinePending;
		}

		protected void Write(TextWriter writer, object value)
		{
			writer.Write(value);
		}
	}
}
