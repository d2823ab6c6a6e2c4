using System;
using System.IO;
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Packages.Patterns.Objects;
using Artech.TemplateEngine;

namespace Example
{
	/// <summary>
	/// Does the host's part: builds the instance, gets the chart template and renders it.
	/// Arguments: instance XML file, settings XML file, XPath of the modes element.
	/// </summary>
	public class Program
	{
		public static void Main(string[] args)
		{
			XmlDocument settings = new XmlDocument();
			settings.Load(args[1]);
			KBModel model = new KBModel(settings);
			PatternInstance instance = new PatternInstance(model, File.ReadAllText(args[0]));

			Template template = TemplatesClassesFactory.GetTemplateInstance("ChartSource");
			template.SetProperty("Instance", instance);
			template.SetProperty("Element", new PatternInstanceElement(args[2]));
			bool newLinePending = false;
			template.Render(Console.Out, ref newLinePending);
		}
	}
}
