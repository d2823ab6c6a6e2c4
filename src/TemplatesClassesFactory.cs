/*
 * Maps a template name to a new template instance by exact, case-sensitive comparison. ChartSource
 * and ReferenceBlock are recognized, and any other name, including null, returns null.
 */
using System;
using Artech.Helper;
using System.Xml.Serialization;
using Artech.Architecture.Common.Objects;
using Artech.Packages.Patterns.Objects;
using Artech.TemplateEngine;



namespace Artech.TemplateEngine
{
	[Serializable]
	public class TemplatesClassesFactory
	{
		// This is a static class.
		private TemplatesClassesFactory()
		{
		}

		public static Template GetTemplateInstance(string templateName)
		{
			if(templateName=="ChartSource")
			{
				return new ChartSource();
			}
			else if(templateName=="ReferenceBlock")
			{
				return new ReferenceBlock();
			}
			return null;
		}
	}
}
