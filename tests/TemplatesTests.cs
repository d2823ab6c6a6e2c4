/*
 * Renders the chart template as the host does and checks its text: which blocks appear, in what
 * order, and how the layout, the object's events and the settings change them. Render builds the
 * model from optional settings XML and points the element at the modes node of the fixed instance
 * shape that Instance builds. AssertInOrder and Count then inspect the single output string.
 */
using System;
using System.IO;
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Packages.Patterns.Objects;
using Artech.TemplateEngine;
using Xunit;

namespace Tests
{
	// One class, so that no two renders share the pattern's static settings at once.
	public class TemplatesTests
	{
		/// <summary>
		/// One context variable with its load procedure; the first fact expects
		/// "LoadContext.Call(&amp;Context)" from it.
		/// </summary>
		const string ContextSettings = "<Settings><ContextVariables><ContextVariable><Name>&amp;Context</Name><LoadProcedure>LoadContext</LoadProcedure></ContextVariable></ContextVariables></Settings>";

		// Renders the chart part as the host does.
		static string Render(string instanceXml, string settingsXml)
		{
			// A null settingsXml leaves settings null, so the model holds no pattern settings at
			// all.
			XmlDocument settings = null;
			if (settingsXml != null)
			{
				settings = new XmlDocument();
				settings.LoadXml(settingsXml);
			}
			Template template = TemplatesClassesFactory.GetTemplateInstance("ChartSource");
			template.SetProperty("Instance", new PatternInstance(new KBModel(settings), instanceXml));
			// This path must match the modes element that Instance places inside the selection.
			template.SetProperty("Element", new PatternInstanceElement("/instance/selection/modes"));
			StringWriter writer = new StringWriter();
			bool newLinePending = false;
			template.Render(writer, ref newLinePending);
			// Dropping carriage returns lets every assertion match plain "\n" whatever line ending
			// the writer uses.
			return writer.ToString().Replace("\r", "");
		}

		// An instance with the object's own parts and one selection holding the modes and the layout.
		static string Instance(string own, string pageSize, string layout)
		{
			// The selection holds pageSize and is the modes node's parent, so it acts as the
			// layout and the layout text goes inside it; chartHeight 300 shows up in the expected
			// chart call.
			return "<instance name=\"Customer\">" + own + "<selection name=\"WWCustomer\" description=\"Customers\" pageSize=\"" + pageSize + "\">"
				+ "<modes chartType=\"Bar\" chartLabels=\"CustomerName\" chartValues=\"CustomerBalance\" chartWidth=\"&lt;default&gt;\" chartHeight=\"300\" chartTop=\"&lt;default&gt;\"/>"
				+ layout + "</selection></instance>";
		}

		// Each line must stand in the output after the one before it.
		static void AssertInOrder(string output, params string[] lines)
		{
			int position = 0;
			foreach (string line in lines)
			{
				// Only a trailing newline is required, so a match may also end a longer line.
				int found = output.IndexOf(line + "\n", position);
				Assert.True(found >= 0, "missing after position " + position + ": " + line + "\n" + output);
				// Position stops just before the newline, so the next line may start on the very
				// next line of output.
				position = found + line.Length;
			}
		}

		static int Count(string output, string text)
		{
			// Splitting on the text gives one piece more than its non-overlapping occurrences:
			// "a,b,c" split on "," gives 3 pieces, so 2.
			return output.Split(new string[] { text }, StringSplitOptions.None).Length - 1;
		}

		[Fact]
		public void FactoryGivesTemplatesByName()
		{
			Assert.IsType<ChartSource>(TemplatesClassesFactory.GetTemplateInstance("ChartSource"));
			Assert.IsType<ReferenceBlock>(TemplatesClassesFactory.GetTemplateInstance("ReferenceBlock"));
			// The lookup is case-sensitive: the lowercase name gives null.
			Assert.Null(TemplatesClassesFactory.GetTemplateInstance("chartsource"));
		}

		[Fact]
		public void ChartPartWritesEachPartInOrder()
		{
			// Covers every source: all three events with start and end code, one object condition,
			// parameters mixing attributes with a "&Mode" variable, a group holding an attribute
			// and a variable, a filter, one order and user codes.
			string instance = Instance("<events><event name=\"Start\"><start>// start begins</start><end>// start ends</end></event>"
				+ "<event name=\"Refresh\"><start>// refresh begins</start><end>// refresh ends</end></event>"
				+ "<event name=\"Load\"><start>// load begins</start><end>// load ends</end></event></events>"
				+ "<conditions><condition value=\"CustomerActive = True\"/></conditions>",
				"&amp;PageRows",
					"<parameters><parameter name=\"CountryId\"/><parameter name=\"&amp;Mode\"/><parameter name=\"CityId\"/></parameters>"
					+ "<attributes><attribute name=\"CustomerName\"/><group><attribute name=\"CustomerBalance\"/><variable name=\"&amp;Total\" loadCode=\"&amp;Total = CustomerBalance\"/></group></attributes>"
					+ "<filter><variables><variable name=\"&amp;CustomerName\"/></variables><conditions><condition value=\"CustomerName like &amp;CustomerName\"/></conditions></filter>"
					+ "<orders><order><attribute name=\"CustomerName\"/><attribute name=\"CustomerId\"/></order></orders>"
					+ "<codes><code name=\"Start\">&amp;Title = 'Start'</code><code name=\"Refresh\">&amp;Title = 'Refresh'</code>"
					+ "<code name=\"Subroutine\">Sub 'Log'\nEndSub</code></codes>");
			string output = Render(instance, ContextSettings);

			// With settings that lack GenerateInstanceReference, output opens straight with the
			// Part element and the parameters load comment.
			Assert.StartsWith("<Part type=\"528d1c06-a9c2-420d-bd35-21dca83f12ff\">\n<Source><![CDATA[// PXTools Parameters Load\n", output);
			// The parameter Where skips "&Mode" and joins the others with " and " before the
			// filter and object conditions; user code gets one tab and Defined By keeps a trailing
			// space.
			AssertInOrder(output,
				"LoadContext.Call(&Context)",
				"&PageRows = &PXToolsParameters.PageRows",
				"// start begins", "// Start Code", "\t&Title = 'Start'", "// start ends",
				"&CustomerName = &InCustomerName",
				"// refresh begins", "\t&Title = 'Refresh'", "// refresh ends",
				"// load begins",
				"For Each",
				"\torder CustomerName CustomerId",
				"\tWhere CountryId = &CountryId and CityId = &CityId",
				"\tWhere CustomerName like &CustomerName",
				"\tWhere CustomerActive = True",
				"\tDefined By CustomerName CustomerBalance ",
				"    // Load variable '&Total'", "\t&Total = CustomerBalance",
				"\t&ChartLabel = CustomerName", "\t&ChartValue = CustomerBalance", "\tDo 'Chart Load'",
				"EndFor",
				"// load ends",
				"call(PPEXE_DeCht03 ,'Customer' ,'Customers' ,'Bar' ,&ChartLabels ,&ChartValues ,0 ,300 ,999 ,&ChartName)",
				"\t&GridLoad = udp(PPEXE_CtScr01 ,&GridRowNumber ,&CurrentPage ,&PageRows )",
				"\tSub 'Log'", "\tEndSub",
				"\t</Source>");
			// One order writes no OrderedBy clause, and without a Load code no generic load block
			// appears.
			Assert.DoesNotContain("when &OrderedBy", output);
			Assert.DoesNotContain("Generic Load Code", output);
		}

		[Fact]
		public void LoopIsWrittenOnlyForAttributesParametersConditionsOrOrders()
		{
			// Only a variable parameter and no attributes, conditions or orders give no loop, yet
			// the empty pageSize still falls back to the PageRows block.
			string output = Render(Instance("", "", "<parameters><parameter name=\"&amp;Mode\"/></parameters>"), null);
			Assert.DoesNotContain("For Each", output);
			Assert.DoesNotContain("EndFor", output);
			Assert.DoesNotContain("Load command simulation", output);
			Assert.Contains("&PageRows = &PXToolsParameters.PageRows", output);

			// Attributes that sit only inside groups still give the loop.
			output = Render(Instance("", "", "<attributes><group><attribute name=\"CustomerName\"/></group></attributes>"), null);
			AssertInOrder(output, "For Each", "\tDefined By CustomerName ", "\t&ChartLabel = CustomerName", "EndFor");
		}

		[Fact]
		public void LoadCodeTakesTheLoadRowOnlyWhereItHasALoadLine()
		{
			string attributes = "<attributes><attribute name=\"CustomerName\"/></attributes>";
			// The line "\tload " trims to the command and is replaced once by the simulation,
			// inside the If.
			string output = Render(Instance("", "&amp;PageRows", attributes
				+ "<codes><code name=\"Load\">If CustomerBalance &gt; 0\n\tload \nEndIf</code></codes>"), null);
			Assert.Equal(1, Count(output, "Load command simulation"));
			AssertInOrder(output, "\t// Generic Load Code", "\tIf CustomerBalance > 0", "\t// Load command simulation.", "\tEndIf", "EndFor");

			output = Render(Instance("", "&amp;PageRows", attributes
				+ "<codes><code name=\"Load\">&amp;Count += 1</code></codes>"), null);
			Assert.Equal(1, Count(output, "Load command simulation"));
			AssertInOrder(output, "\t// Generic Load Code", "\t&Count += 1", "\t// Load command simulation.", "EndFor");
		}

		[Fact]
		public void SeveralOrdersGiveOneLinePerGridOrder()
		{
			// Two orders give one line each, numbered 1 and 2 in document order.
			string output = Render(Instance("", "&amp;PageRows",
				"<orders><order><attribute name=\"CustomerName\"/></order><order><attribute name=\"CustomerBalance\"/></order></orders>"), null);
			AssertInOrder(output, "For Each",
				"\torder CustomerName when &OrderedBy = 1",
				"\torder CustomerBalance when &OrderedBy = 2",
				"\t&ChartLabel = CustomerName", "EndFor");
		}

		[Fact]
		public void NumericPageSizeWritesNoPageRowsBlock()
		{
			// A numeric page size removes every PageRows mention and goes straight into the udp
			// call.
			string output = Render(Instance("", "10", ""), null);
			Assert.DoesNotContain("PageRows", output);
			Assert.Contains("\t&GridLoad = udp(PPEXE_CtScr01 ,&GridRowNumber ,&CurrentPage ,10 )\n", output);
		}

		[Fact]
		public void ReferenceHeaderFollowsTheSetting()
		{
			string header = "<Part type=\"528d1c06-a9c2-420d-bd35-21dca83f12ff\">\n<Source><![CDATA[\t/*\n\t\tInstance....: Customer\n\t\tGenerated on: ";
			// "TRUE" writes a comment header naming the instance and the pattern; "false" and an
			// absent setting write none.
			string output = Render(Instance("", "10", ""), "<Settings><Template><GenerateInstanceReference>TRUE</GenerateInstanceReference></Template></Settings>");
			Assert.StartsWith(header, output);
			Assert.Contains("\t\tPattern.....: PX Work With\n", output);

			output = Render(Instance("", "10", ""), "<Settings><Template><GenerateInstanceReference>false</GenerateInstanceReference></Template></Settings>");
			Assert.StartsWith("<Part type=\"528d1c06-a9c2-420d-bd35-21dca83f12ff\">\n<Source><![CDATA[// PXTools Parameters Load\n", output);
			output = Render(Instance("", "10", ""), "<Settings/>");
			Assert.DoesNotContain("Instance....:", output);
		}
	}
}
