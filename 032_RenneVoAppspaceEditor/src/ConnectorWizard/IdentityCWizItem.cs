/*
 * Builds the C# source of a generated connector from a template embedded in the assembly. GetCode
 * reads that template and collects using lines, supporting methods and step comments from every
 * item in Manager.SelectedItems. It then replaces the template's marker strings with these and
 * with the code from the manager's extract, paste, process and macro strategies. ConnectorID and
 * Namespace are checked whenever they are set, and each set recomputes IsValid, so the page is
 * valid only once both are non-empty.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Reflection;
using System.IO;
using System.Text;
using System.Collections;
using System.Text.RegularExpressions;

using RenneVo.Core;
using RenneVo.AccessibleObject;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{

	/// <summary>
	/// IdentityCWizItem implements a ICWizItem that specifies
	/// the identity properties required for any Emulated Connector.
	/// </summary>
	[TypeConverter(typeof(PropertySorter))]
	public class IdentityCWizItem : CWizItem
	{
		private string _className						= "";
		private string _connectorDescriptor				= "";
		private string _namespace						= "";
		
		/// <summary>
		/// Default constructor.
		/// </summary>
		public IdentityCWizItem()
		{
		}

		/// <summary>
		/// Constructor that acceptes manager.
		/// </summary>
		/// <param name="manager"></param>
		public IdentityCWizItem(ICWizManager manager) : base(manager)
		{
			// A page built with a manager starts invalid; its namespace is seeded with the ID of
			// the appspace the registered window is bound to, which passes through the Namespace
			// setter and its check.
			IsValid = false;
			Namespace = manager.RegWin.BoundToAppspace.ID;
		}

		/// <summary>
		/// Caption of this ICWizItem
		/// </summary>
		[Browsable(false)]
		public override string Caption
		{
			get
			{
				return "Identity";
			}
		}

		/// <summary>
		/// Description of this ICWizItem
		/// </summary>
		[Browsable(false)]
		public override string Description
		{
			get
			{
				return "Enter mandatory identity information";
			}
		}

		/// <summary>
		/// Test for this item.
		/// </summary>
		public override string Test()
		{
			// identity doesn't return test
			return null;
		}

		/// <summary>
		/// Indents every line after the first by howMany tabs so multi-line code keeps its nesting
		/// where it is inserted, e.g. "a\nb" with 2 becomes "a\n\t\tb"; null is returned unchanged.
		/// </summary>
		private string AddTabs(string s, int howMany)
		{
			if(s==null)
				return s;

			string tabs = new String('\t', howMany);

			return s.Replace("\n", "\n" + tabs);
		}

		/// <summary>
		/// GetCode accumulates code for this (ICWizItem), then for each of
		/// the screen item ECS objects, then for any validation routines.
		/// </summary>
		/// <returns></returns>
		public override string GetCode()
		{
			// the template
			string templateData = null;
			// The resource name must match the embedded template's qualified name, or
			// GetManifestResourceStream returns null and building the reader throws.
			StreamReader srcTemplate = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("RenneVo.AppspaceEditor.ConnectorWizard.CodeTemplates.ConnectorWizardTemplate.cs"));
			templateData = srcTemplate.ReadToEnd();

			// other macros
			ArrayList alUsings = new ArrayList();
			StringBuilder sbUsings = new StringBuilder();

			// accumulate codegen using hashes
			StringBuilder sbSuppMethods = new StringBuilder();
			ArrayList supportHashes = new ArrayList();
			// Usings keep first-seen order with duplicates dropped; supporting methods are
			// deduplicated by the hash code of their text, so a helper shared by several items is
			// added once.
			foreach(CWizItem wizItem in Manager.SelectedItems)
			{
				foreach(string s in wizItem.GetUsings())
				{
					if(!alUsings.Contains(s))
					{
						sbUsings.Append(s+"\n");
						alUsings.Add(s);
					}
				}
				
				string currentMethod = wizItem.GetSupportingMethods();
				if(currentMethod!=string.Empty && !supportHashes.Contains(currentMethod.GetHashCode()))
				{
					sbSuppMethods.Append(currentMethod);
					sbSuppMethods.Append(Environment.NewLine);
					supportHashes.Add(currentMethod.GetHashCode());
				}
			}

			// preamble
			StringBuilder sbAdditionalComment = new StringBuilder();
            // The header records the entry assembly's version, the generation time and each
            // selected item's own comment text.
            sbAdditionalComment.Append("// Version: " + Assembly.GetEntryAssembly().GetName().Version.ToString());
			sbAdditionalComment.Append(Environment.NewLine);
			sbAdditionalComment.Append("// on " + DateTime.Now.ToString() + Environment.NewLine);
			sbAdditionalComment.Append("// consisting of the following steps:" + Environment.NewLine);
			foreach(CWizItem wizItem in Manager.SelectedItems)
			{
				string currentComment = wizItem.GetComments();
				if(currentComment!=string.Empty)
				{
					sbAdditionalComment.Append(currentComment);
				}
			}

			// now do the replaces
			templateData = templateData.Replace("//AdditionalUsings", sbUsings.ToString());
			// Supporting methods are indented by two tabs here, and strategy code below by three.
			templateData = templateData.Replace("//SupportingMethods", AddTabs(sbSuppMethods.ToString(), 2) );
			templateData = templateData.Replace("//AdditionalComments", sbAdditionalComment.ToString());
			// Plain string replacement: every occurrence of NAMESPACE and CLASSNAME in the
			// template changes, not only the declarations.
			templateData = templateData.Replace("NAMESPACE", Namespace);
			templateData = templateData.Replace("CLASSNAME", ConnectorID);

			// A none extract strategy cuts everything from //Extract through //End Extract and
			// leaves a //No Extract line; a none paste strategy cuts its block entirely. Both
			// patterns expect CRLF breaks, so they must run before the LF conversion at the end.
			if(Manager.ExtractStrategy is ICWizItemNone)
			{
				templateData = Regex.Replace(templateData, "\\r\\n\\t\\t//Extract.*//End Extract", 
					"\r\n\t\t//No Extract\r\n",
					RegexOptions.Singleline);
			}
				

			if(Manager.PasteStrategy is ICWizItemNone)
			{
				templateData = Regex.Replace(templateData, 
					"\\r\\n\\t\\t//Paste.*//End Paste",
					String.Empty, 
					RegexOptions.Singleline);
			}

			// Each marker is a whole throw statement; if the template lacks one, Replace changes
			// nothing and that strategy's code is never inserted.
			templateData = templateData.Replace("throw new ApplicationException(\"EXTRACTIMPLEMENTATION\");", AddTabs(Manager.ExtractStrategy.GetCode(),3));
			templateData = templateData.Replace("throw new ApplicationException(\"POSTEXTRACTPROCESSIMPLEMENTATION\");", AddTabs(Manager.ExtractProcess.GetCode(),3));
			templateData = templateData.Replace("throw new ApplicationException(\"PASTEIMPLEMENTATION\");", AddTabs(Manager.PasteStrategy.GetCode(),3));
			templateData = templateData.Replace("throw new ApplicationException(\"PREPASTEPROCESSIMPLEMENTATION\");", AddTabs(Manager.PasteProcess.GetCode(),3));
			templateData = templateData.Replace("throw new ApplicationException(\"GETDATATYPEIMPLEMENTATION\");", AddTabs("return typeof(string);",3));
			templateData = templateData.Replace("throw new ApplicationException(\"ACTIVATORIMPLEMENTATIONPREEXTRACT\");", AddTabs(Manager.MacroStrategy.GetCodePreExtract(),3));
			templateData = templateData.Replace("throw new ApplicationException(\"ACTIVATORIMPLEMENTATIONPOSTEXTRACT\");", AddTabs(Manager.MacroStrategy.GetCodePostExtract(),3));
			templateData = templateData.Replace("throw new ApplicationException(\"ACTIVATORIMPLEMENTATIONPREPASTE\");", AddTabs(Manager.MacroStrategy.GetCodePrePaste(),3));
			templateData = templateData.Replace("throw new ApplicationException(\"ACTIVATORIMPLEMENTATIONPOSTPASTE\");", AddTabs(Manager.MacroStrategy.GetCodePostPaste(),3));

			templateData = templateData.Replace("\r\n", "\n");
			
			return templateData;
		}

		/// <summary>
		/// Caption for the test button.
		/// </summary>
		[Browsable(false)]
		public override string TestCaption
		{
			get
			{
				return "";
			}
		}

		/// <summary>
		/// Calculates whether this Identity page is valid or not.
		/// </summary>
		public void SetValid()
		{
			// Both ConnectorID and Namespace must be non-empty; ConnectorDescription plays no
			// part.
			IsValid = ConnectorID!=string.Empty && Namespace!=string.Empty;
		}

		/// <summary>
		/// ConnectorID property
		/// </summary>
		[XmlElement("ConnectorName")]
		[Browsable(true)]
		[Description("A valid C# class name using alpha-numerics and underscores.  Example: MyCombobox.")]
		[PropertyOrder(1)]
		public string ConnectorID
		{
			get
			{
				return _className;
			}
			set
			{
				// Empty is accepted and just leaves the page invalid; a non-empty name that fails
				// the check throws and keeps the previous name.
				if(value==string.Empty || Validator.IsValidMethodName(value))
				{
					_className = value;
					SetValid();
				}
				else
				{
					SetValid();
					throw new ApplicationException("Invalid class name. Namespace must be compatible with .NET C# naming conventions for class names.");
				}
			}
		}

		/// <summary>
		/// Namespace property
		/// </summary>
		[Browsable(true)]
		[Description("A valid C# namespace containing alpha-numerics, periods and underscores. Example:  MyCompany.MyAppspace")]
		[PropertyOrder(2)]
		public string Namespace
		{
			get
			{
				return _namespace;
			}
			set
			{
				// Same rule as ConnectorID, using the namespace check, which accepts dotted names.
				if(value==string.Empty || Validator.IsValidCSNamespace(value))
				{
					_namespace = value;
					SetValid();
				}
				else
				{
					SetValid();
					throw new ApplicationException("Invalid namespace.  Namespace must be compatible with .NET C# naming conventions for namespaces.");
				}
			}
		}

		/// <summary>
		/// ConnectorDescription property
		/// </summary>
		[Browsable(true)]
		[Description("Any string describing the purpose and behavior of the Connector")]
		[PropertyOrder(3)]
		public string ConnectorDescription
		{
			get
			{
				return _connectorDescriptor;
			}
			set
			{
				_connectorDescriptor = value;
				SetValid();
			}
		}

	}
}
