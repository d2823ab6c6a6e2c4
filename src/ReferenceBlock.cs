/*
 * Renders an optional comment header for generated code. RenderCode writes a tab-indented block
 * comment with the pattern instance name and the current time, but only when the
 * GenerateInstanceReference template setting of GlobalConfigGeneral is true. The instance comes
 * from a property table holding a single PatternInstance entry, and the static directory,
 * language, description and target strings are shared by all instances.
 */
using System;
using System.ComponentModel;
using Artech.Helper;
using System.IO;
using System.Xml.Serialization;
using Artech.Packages.Patterns.Objects;
using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common;
using PuntoExe.Patterns.PXTools.Helper;


namespace Artech.TemplateEngine
{
	[Serializable]
	public class ReferenceBlock:Template, ITemplateInterface, ITemplateInfoInterface
	{
	
		// Directory where templates are located.
		private static string myDirectoryName =
            @"P:\Patterns\Vendor\5.0\for XTilo\DktCompiler\PXWorkWith\";
		// Language where templates will be used.
		public static string myLanguageString		= "C#";
		// Template description.
		public static string myDescription			= @"Security Block for Objects";
		// Target Language.
		public static string myTargetLanguage		= @"GX";
	

		protected PropertyTable m_Properties	=	CreatePropertiesTable();

		public ReferenceBlock()
		{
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
		[Description("")]
		public virtual Artech.Packages.Patterns.Objects.PatternInstance PatternInstance
		{
			get
			{
				return (Artech.Packages.Patterns.Objects.PatternInstance)m_Properties["PatternInstance"];
			}
			set
			{
				m_Properties["PatternInstance"]	=	value;
			}
		}
		#endregion
		public virtual void CreateEmptyPropertiesTable()
		{
			m_Properties				=	CreatePropertiesTable();
		}

		public virtual void RenderCode(TextWriter writer)
		{
			// The setting is lowercased before the comparison, so True or TRUE also enable the
			// header, and any other value writes nothing.
			if(GlobalConfigGeneral.Config.Template("GenerateInstanceReference").ToLower()=="true")
			{
				// The timestamp uses the current culture's default format and changes on every
				// run, so the header text differs between generations.
				string generationDate=DateTime.Now.ToString();
				// A null PatternInstance leaves the Instance line blank instead of failing.
				string instanceName=PatternInstance!=null?PatternInstance.Name:"";

		Write( writer, "\t" );
		Write( writer, @"/*
		Instance....: " );
		Write( writer, instanceName );
		Write( writer, @"
		" );
		Write( writer, @"Generated on: " );
		Write( writer, generationDate );
		Write( writer, @"
		" );
		Write( writer, @"Pattern.....: PX Work With
		By..........: PXTools (Vendor Consulting)
		Reference...: www.vendor.example
	*/
" );
			}
		}


		#region Dispose Code


		public virtual void DisposeDomain()
		{
		}
		#endregion
		/// <summary>
		/// Declares only PatternInstance, the key that ChartSource sets before it renders this
		/// block.
		/// </summary>
		static PropertyTable CreatePropertiesTable()
		{
			PropertyTable properties				= new PropertyTable();
			PropertySpec property					= null;
			property								= new PropertySpec("PatternInstance",typeof(Artech.Packages.Patterns.Objects.PatternInstance),	"","");
			properties.Properties.Add(property);
			return properties;
		}
	}
}
