/*
 * Renders a pattern instance's chart mode as the source of a procedure part. RenderCode loads the
 * instance, its modes element and the model's settings into a DktChartParameters helper, then
 * writes an XML Part element whose CDATA body holds generated procedure code. The body comes in a
 * fixed order: a ReferenceBlock header, parameter and context-variable loading, Start and Refresh
 * code, and a Load section that may wrap row handling in a For Each with order, Where and Defined
 * By clauses. After that come a call that passes the collected label and value arrays, a 'Chart
 * Load' subroutine and the user subroutines. Object, Part, Instance and Element are read through a
 * property table that must be filled before rendering.
 */
using System;
using System.ComponentModel;
using Artech.Helper;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using Artech.Genexus.Common;
using Artech.Architecture.Common;
using Artech.Architecture.Common.Objects;
using Artech.Packages.Patterns.Objects;
using Artech.TemplateEngine;
using PuntoExe.Patterns.PXTools.Helper;
using PuntoExe.Patterns.PXWorkWith;
using PuntoExe.Patterns.PXWorkWith.Objects;
using PuntoExe.Patterns.PXWorkWith.Helpers;
using PuntoExe.Patterns.PXWorkWith.Renderers;



namespace Artech.TemplateEngine
{
	/// <summary>
	/// The four static strings behind DirectoryName, LanguageString, Description and TargetLanguage
	/// are shared by every instance, so a setter called on one instance changes what all the others
	/// return.
	/// </summary>
	[Serializable]
	public class ChartSource : Template, ITemplateInterface, ITemplateInfoInterface, IMainTemplateInterface
	{
		// Directory where templates are located.
        private static string myDirectoryName =
            @"P:\Patterns\Vendor\5.0\for XTilo\DktCompiler\PXWorkWith\";
		// Language where templates will be used.
		public static string myLanguageString		= "C#";
		// Template description.
		public static string myDescription			= @"";
		// Target Language.
		public static string myTargetLanguage		= @"GX";
	

		/// <summary>
		/// Holds the header template that CompileReferenceBlock creates just before it is rendered
		/// into the Source section.
		/// </summary>
		protected Template m_ReferenceBlock;

		/// <summary>
		/// Each instance starts with its own table declaring the Object, Part, Instance and Element
		/// entries, and the typed properties below cast whatever is stored under those keys.
		/// </summary>
		protected PropertyTable m_Properties	= 
			CreatePropertiesTable();

		public ChartSource()
		{
		}


		public virtual bool IsMainTemplate
		{
			get
			{
				return true;
			}
		}
		
		#region Directory Properties
	

		public virtual string DirectoryName
		{
			get
			{
				return	myDirectoryName;
			}
			set
			{
				myDirectoryName	=	value;
			}
		}
		
		public virtual string LanguageString
		{
			get
			{
				return	myLanguageString;
			}
			set
			{
				myLanguageString	=	value;
			}
		}

		public virtual string Description
		{
			get
			{
				return	myDescription;
			}
			set
			{
				myDescription	=	value;
			}
		}
		#endregion
		
		#region Target Properties
	

		public virtual string TargetLanguage
		{
			get
			{
				return	myTargetLanguage;
			}
			set
			{
				myTargetLanguage	=	value;
			}
		}
		#endregion
		#region Property Table Object and direct Access Objects
	

		public virtual PropertyTable PropertiesObject
		{
			get
			{
				return m_Properties;
			}
			set
			{
				m_Properties	=	value;
			}
		}
		/// <summary>
		/// The cast throws InvalidCastException if a value of another type was stored under this
		/// key, and the same holds for Part, Instance and Element.
		/// </summary>
		[Description("")]
		public virtual KBObject Object
		{
			get
			{
				return (KBObject)m_Properties["Object"];
			}
			set
			{
				m_Properties["Object"]	=	value;
			}
		}
		[Description("")]
		public virtual KBObjectPart Part
		{
			get
			{
				return (KBObjectPart)m_Properties["Part"];
			}
			set
			{
				m_Properties["Part"]	=	value;
			}
		}
		[Description("")]
		public virtual PatternInstance Instance
		{
			get
			{
				return (PatternInstance)m_Properties["Instance"];
			}
			set
			{
				m_Properties["Instance"]	=	value;
			}
		}
		[Description("")]
		public virtual Artech.Packages.Patterns.Objects.PatternInstanceElement Element
		{
			get
			{
				return (Artech.Packages.Patterns.Objects.PatternInstanceElement)m_Properties["Element"];
			}
			set
			{
				m_Properties["Element"]	=	value;
			}
		}
		#endregion
		/// <summary>
		/// Replaces the table with a fresh one, dropping any values set through Object, Part,
		/// Instance or Element.
		/// </summary>
		public virtual void CreateEmptyPropertiesTable()
		{
			m_Properties				=	CreatePropertiesTable();
		}

		#region Reference Blocks Compilation

		/// <summary>
		/// Creates a new ReferenceBlock on each call, so properties set on the block in a previous
		/// render are not carried over.
		/// </summary>
		void CompileReferenceBlock()
		{
			m_ReferenceBlock = new ReferenceBlock();
		}
		#endregion

		public virtual void RenderCode(TextWriter writer)
		{
		PXWorkWithInstance inst=PXWorkWithInstance.Load(Instance);
			ModesElement modes=inst.GetElement<ModesElement>(Element);


			// The modes element is found in the XML form of the instance by its internal path. Its
			// parent is the layout node whose filter conditions, attributes and description are
			// read below.
			XmlDocument instance=Instance.PatternPart.ToXmlDocument();
			XmlNode modesNode=instance.SelectSingleNode(Element.InternalPath);
			XmlNode layoutNode=modesNode.ParentNode;

			PXWorkWithSettings settings=PXWorkWithSettings.Get(Instance.Model);
			
			// Both global configurations are reloaded from the model's settings before anything
			// reads them. GlobalWorkWithConfig supplies the context variables below, and
			// ReferenceBlock consults GlobalConfigGeneral.
			GlobalWorkWithConfig.FromXml(settings.ToXmlDocument());
			GlobalConfigGeneral.FromXml(settings.ToXmlDocument());

			DktChartParameters templateHelperData=new DktChartParameters(inst,modes,modesNode);

			bool isFirstFilter;
			// hasWhere is set when the parameters include attributes or the layout has hard-coded
			// filter conditions. hasLoop also covers an order or any layout attribute, so a layout
			// with one attribute and no filters or order still gets a For Each holding only a
			// Defined By clause.
			XmlNodeList hardCodedFilterNodes=layoutNode.SelectNodes("filter/conditions/condition");
			bool hasWhere=templateHelperData.ParameterList.IncludesAttributes() || hardCodedFilterNodes.Count>0;
			bool hasLoop=hasWhere || templateHelperData.HasOrder || (templateHelperData.LayoutNode.SelectNodes("attributes//attribute").Count>0);


		
		// Output opens an XML Part element typed as a procedure, and the generated code goes
		// inside a CDATA section that is closed at the end of the method.
		Write( writer, @"<Part type=""" );
		Write( writer, PartType.Procedure );
		Write( writer, @""">
<Source><![CDATA[");
		// The header block gets the current indent level and the instance, and it renders into
		// Response with the shared pending-newline flag rather than into writer.
		CompileReferenceBlock();
		if ( m_ReferenceBlock != null ) 
		{
			m_ReferenceBlock.SetProperty("IndentLevel", IndentLevel);
			m_ReferenceBlock.SetProperty("PatternInstance", Instance);
			m_ReferenceBlock.Render(Response, ref m_NewLinePending);
		}
		Write( writer, @"// PXTools Parameters Load
LoadPXToolsParameters.Call(&PXToolsParameters)

// Exports the contents of a grid (using the selcted order and filters) to a Chart file.
");
		// Each configured context variable gets a line that calls its load procedure with the
		// variable name as argument: a LoadProcedure of X with a Name of &Y produces X.Call(&Y).
		foreach(XmlNode var in GlobalWorkWithConfig.Config.ContextVariables())
		{
		Write( writer, var.SelectSingleNode("LoadProcedure").InnerText );
		Write( writer, @".Call(" );
		Write( writer, var.SelectSingleNode("Name").InnerText );
		Write( writer, @")
" );
		}

	// The literal value <default> becomes 0 for width and height and 999 for top; any other value
	// is copied into the chart call unchanged.
	string chartWidth=Global.AttributeValue(templateHelperData.Modes,"chartWidth");
	if(chartWidth=="<default>")
		chartWidth="0";
	
	string chartHeight=Global.AttributeValue(templateHelperData.Modes,"chartHeight");
	if(chartHeight=="<default>")
		chartHeight="0";
	
	string chartTop=Global.AttributeValue(templateHelperData.Modes,"chartTop");
	if(chartTop=="<default>")
		chartTop="999";

		// The PageRows initialization is written only when the page size is the variable &PageRows
		// rather than a literal.
		if(templateHelperData.PageSize=="&PageRows")
		{
			Write( writer, @"	
" );
			Write( writer, @"// PageRows initialization.
&PageRows = &PXToolsParameters.PageRows
If null(&PageRows)
	&PageRows = PPEXE_DeScr04.udp()
EndIf
" );
	
		}

		// User Start code is indented one level and wrapped in the helper's start and end code for
		// the Start event, and Refresh below follows the same pattern.
		Write( writer, templateHelperData.TemplateHelper.GetObjectStandardEventStartCode(StandardEvent.Start) );
		Write( writer, @"

// Start Code
" );
		Write( writer, PuntoExe.Patterns.PXTools.Helper.TextFunctions.Indent(templateHelperData.CodesData.GetCodeData("Start"),1) );
		Write( writer, @"
" );
		Write( writer, templateHelperData.TemplateHelper.GetObjectStandardEventEndCode(StandardEvent.Start) );
		Write( writer, @"
" );

			isFirstFilter=true;
			// Each filter variable is copied from its In-prefixed parameter after any leading & is
			// stripped from the node name, so &Country and Country both yield &Country =
			// &InCountry. The heading comment is written only before the first one.
			foreach(XmlNode var in templateHelperData.FilterVariables)
			{
			string shortName="";
			if(PuntoExe.Patterns.PXTools.Helper.Global.NodeName(var).StartsWith("&"))
				shortName=PuntoExe.Patterns.PXTools.Helper.Global.NodeName(var).Substring(1);
			else
				shortName=PuntoExe.Patterns.PXTools.Helper.Global.NodeName(var);
			if(isFirstFilter)
			{
		Write( writer, @"
" );
		Write( writer, @"// Initialization variables with ""In"" parameters.
" );
				isFirstFilter=false;
			}
		Write( writer, @"" );
		Write( writer, "&"+shortName );
		Write( writer, @" " );
		Write( writer, @"= " );
		Write( writer, @"" );
		Write( writer, "&In"+shortName );
		Write( writer, @"
" );
			}
		Write( writer, templateHelperData.TemplateHelper.GetObjectStandardEventStartCode(StandardEvent.Refresh) );
		Write( writer, @"

// Refresh Code
" );
		Write( writer, PuntoExe.Patterns.PXTools.Helper.TextFunctions.Indent(templateHelperData.CodesData.GetCodeData("Refresh"),1) );
		Write( writer, @"
" );
		Write( writer, templateHelperData.TemplateHelper.GetObjectStandardEventEndCode(StandardEvent.Refresh) );
		// The row counters are reset to 1 after Refresh, so the 'Chart Load' subroutine starts
		// from the first row and the first array slot.
		Write( writer, @"

// Initialize Rows Counters.
&GridRowNumber = 1
&Index = 1
" );
		Write( writer, templateHelperData.TemplateHelper.GetObjectStandardEventStartCode(StandardEvent.Load) );
		Write( writer, @"
" );
	// The per-row code assigns the modes' chartLabels and chartValues expressions and then calls
	// the subroutine. It is either passed into the user Load code or written directly inside the
	// loop.
	string loadRowCode=@"// Load command simulation.
&ChartLabel = "+Global.AttributeValue(templateHelperData.Modes,"chartLabels")+@"
&ChartValue = "+Global.AttributeValue(templateHelperData.Modes,"chartValues")+@"
Do 'Chart Load'
";
			// For Each is opened only when hasLoop is set, and the matching EndFor is written
			// further down under the same condition.
			if(hasLoop)
			{
		Write( writer, @"
For Each
" );
				if(hasWhere||templateHelperData.HasOrder)
				{
					if(templateHelperData.HasOrder)
					{
		Write( writer, PuntoExe.Patterns.PXTools.Helper.TextFunctions.Indent(templateHelperData.OrderOptions.ForEachOrderExpression(),1) );
		Write( writer, @"
" );
					}
					if(hasWhere)
					{
						// An empty parameter Where condition is skipped, while the value attribute
						// of each hard-coded condition becomes its own Where line.
						string where=templateHelperData.ParameterList.WhereCondition();
						if(where!="")
						{
		Write( writer, @"	" );
		Write( writer, @"Where " );
		Write( writer, where );
		Write( writer, @"
" );
						}
						foreach(XmlNode filterNode in hardCodedFilterNodes)
						{
		Write( writer, @"	" );
		Write( writer, @"Where " );
		Write( writer, filterNode.Attributes["value"].Value );
		Write( writer, @"
" );
						}
					}
				}
		// The helper's object Where conditions are written inside every loop, even when hasWhere
		// and the order are both false.
		Write( writer, PuntoExe.Patterns.PXTools.Helper.TextFunctions.Indent(templateHelperData.TemplateHelper.GetObjectWhereConditions(),1) );
		Write( writer, @"
" );
				// Defined By lists the name of every layout attribute, separated by spaces and
				// with a trailing space.
				string definesAttributes="";
				// The descendant path "attributes//attribute" picks up nested attributes too.
				foreach(XmlNode attribute in templateHelperData.LayoutNode.SelectNodes("attributes//attribute"))
					definesAttributes+=PuntoExe.Patterns.PXTools.Helper.Global.NodeName(attribute)+" ";
				if(definesAttributes!=string.Empty)
				{
		Write( writer, @"	" );
		Write( writer, @"Defined By " );
		Write( writer, definesAttributes );
		Write( writer, @"
" );
				}
			}
		bool hasLoadCode=false;
		// When user Load code exists, CommandCode.Parse gets the per-row code framed by CRLFs
		// under the name Load and fills loadParsedCode. Its boolean result becomes hasLoadCode,
		// which later stops the per-row code from being written a second time.
		string loadCode=templateHelperData.CodesData.GetCodeData("Load");
			if(loadCode!=string.Empty)
			{	
		string loadParsedCode="";	
			hasLoadCode=PuntoExe.Patterns.PXTools.Helper.CommandCode.Parse(
				loadCode,
				"Load",
				"\r\n"+loadRowCode+"\r\n",
				ref loadParsedCode);
		Write( writer, @"
	" );
		Write( writer, @"// Generic Load Code
" );
		Write( writer, PuntoExe.Patterns.PXTools.Helper.TextFunctions.Indent(loadParsedCode,1) );
		Write( writer, @"

" );
			}
			// Each custom variable with a non-empty loadCode attribute gets its code written after
			// the Load code, indented one level.
			if(templateHelperData.HasCustomVariables)
			{	foreach(XmlNode node in templateHelperData.LayoutNode.SelectNodes("attributes//variable"))
				{
					if(Global.AttributeValue(node,"loadCode")!=string.Empty)
					{
		Write( writer, @"
    " );
		Write( writer, @"// Load variable '" );
		Write( writer, PuntoExe.Patterns.PXTools.Helper.Global.NodeName(node) );
		Write( writer, @"'
" );
		Write( writer, PuntoExe.Patterns.PXTools.Helper.TextFunctions.Indent(Global.AttributeValue(node,"loadCode"),1) );
		Write( writer, @"
" );
					}
				}
			}
			// The per-row code is written directly only inside a loop, and only when the parse did
			// not report it as already placed.
			if(hasLoop && !hasLoadCode)
			{
		Write( writer, PuntoExe.Patterns.PXTools.Helper.TextFunctions.Indent(loadRowCode,1) );
		Write( writer, @"
" );
			}
			if(hasLoop)
			{
		Write( writer, @"EndFor
" );
			}
		Write( writer, templateHelperData.TemplateHelper.GetObjectStandardEventEndCode(StandardEvent.Load) );
		Write( writer, @"

// Invocation to Chart API.
call(PPEXE_DeCht03 ,'");
		// The chart call passes the object name, the layout description, the chartType attribute,
		// the label and value arrays, the width, height and top computed earlier, and &ChartName.
		Write( writer, templateHelperData.ObjectName );
		Write( writer, @"' ,'");
		Write( writer, PuntoExe.Patterns.PXTools.Helper.Global.NodeDescription(layoutNode) );
		Write( writer, @"' ,'");
		Write( writer, PuntoExe.Patterns.PXTools.Helper.Global.AttributeValue(templateHelperData.Modes,"chartType") );
		Write( writer, @"' ,&ChartLabels ,&ChartValues ,");
		Write( writer, chartWidth );
		Write( writer, @" " );
		Write( writer, @",");
		Write( writer, chartHeight );
		Write( writer, @" " );
		Write( writer, @",");
		Write( writer, chartTop );
		Write( writer, @" " );
		Write( writer, @",&ChartName)

// Subroutine thas simulate Load command.
Sub 'Chart Load'
	// Chart values of CurrentPage.
	&GridLoad = udp(PPEXE_CtScr01 ,&GridRowNumber ,&CurrentPage ,");
		// The page size goes into the subroutine's row check. &GridRowNumber advances for every
		// row, but &Index advances only when a label and value are stored.
		Write( writer, templateHelperData.PageSize );
		Write( writer, @" " );
		Write( writer, @")
	If &GridLoad = Boolean.True
		// Write cell values
		&ChartLabels(&Index)= &ChartLabel
		&ChartValues(&Index)= Str(&ChartValue)
		
		&Index += 1
	EndIf
	&GridRowNumber += 1
EndSub

// Subroutines Code
");
		Write( writer, PuntoExe.Patterns.PXTools.Helper.TextFunctions.Indent(templateHelperData.CodesData.GetCodeData("Subroutine"),1) );
		Write( writer, @"
" );
		// Closes the CDATA section and the Part element opened at the start of the method.
		Write( writer, @"]]>
	</Source>
</Part>


" );
		}


		#region Dispose Code


		public virtual void DisposeDomain()
		{
		}
		#endregion
		/// <summary>
		/// Declares the four entries and their types, and their values are assigned later through
		/// the typed properties.
		/// </summary>
		static PropertyTable CreatePropertiesTable()
		{
			PropertyTable properties				= new PropertyTable();
			PropertySpec property					= null;
			property								= new PropertySpec("Object",typeof(KBObject),	"","");
			properties.Properties.Add(property);
			property								= new PropertySpec("Part",typeof(KBObjectPart),	"","");
			properties.Properties.Add(property);
			property								= new PropertySpec("Instance",typeof(PatternInstance),	"","");
			properties.Properties.Add(property);
			property								= new PropertySpec("Element",typeof(Artech.Packages.Patterns.Objects.PatternInstanceElement),	"","");
			properties.Properties.Add(property);
			return properties;
		}
	}
}
