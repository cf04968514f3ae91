/*
 * Returns one part of a person's full name, using PersonNameParser to split the name. Perform
 * passes the name of the TargetComponent enum to the static GetNameComponent. GetCode writes a
 * call to the same method for the generated script, whose body comes from the embedded template.
 * The nested Extract variant tests against the manager's current extract.
 */
using System;
using System.ComponentModel;
using RenneVo.ButtonLib;
using RenneVo.ScriptEditor.ServerScriptEditor;
using RenneVo.Scripting.Utilities;


namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	public abstract class ProcessNameComponentFilter : Process
	{
		private NameComponents _targetComponent;

		public ProcessNameComponentFilter() :base(){}

		public ProcessNameComponentFilter(ICWizManager manager): base(manager) {}

		public override string Caption
		{
			get
			{
				return "Person Name Component Filter";
			}
		}

		public override string Description
		{
			get
			{
				return "Filters a name component (First, Middle or Last) from a full name string.";
			}
		}

		public override string Perform(string data)
		{
			return GetNameComponent(data.ToString(),_targetComponent.ToString());
		}


		#region code
		//DO NOT Modify this Process is supported internally by ConnectorWizard.cs
		public static string GetNameComponent(string data, string targetComponent)
		{	
			PersonNameParser FullName = new PersonNameParser(data);
			// The selector is matched as text, so the NameComponents names must equal these case
			// labels, and any other text throws. Each result is trimmed, so spaces around a part
			// are removed.
			switch (targetComponent)
			{
				case "First":
					return FullName.First.Trim();
				case "Middle":
					return FullName.Middle.Trim();
				case "Last":
					return FullName.Last.Trim();

				case "FirstAndMiddle":
					return FullName.FirstAndMiddle.Trim();

				default:
					throw new Exception("Invalid target component string");
			
			}
						
		}

		public override string GetCode()
		{
			// For TargetComponent Last this gives data =(GetNameComponent(data,"Last"));.
			return String.Format("data =(GetNameComponent(data,\"{0}\"));", TargetComponent);
		}
		
		public override string GetSupportingMethods()
		{
			return ConnectorWizard.GetEmbeddedCodeTemplate("ProcessNameComponentFilter.code");
		}

		public override string[] GetUsings()
		{
			// Both using directives share one array element, separated by a newline.
			return new[]{"using System.Text.RegularExpressions;\n" +
							"using RenneVo.Scripting.Utilities;"};
		}
		#endregion


		[Description("The name components to be filtered.")]
		[Browsable(true),DefaultValue(NameComponents.First)]
		public NameComponents TargetComponent
		{
			get	{ return _targetComponent;}
			set	{ _targetComponent = value;}
		}




		public override string Test()
		{
			return Perform(Manager.ExtractStrategy.Extract()).ToString();
		}

		public class ProcessNameComponentFilterExtract : ProcessNameComponentFilter, IProcessExtract
		{
			public ProcessNameComponentFilterExtract() :base(){}

			public ProcessNameComponentFilterExtract(ICWizManager manager): base(manager) {}

			public override string Test()
			{
				return Perform(Manager.ExtractStrategy.Extract()).ToString();
			}
		}
	}
}
