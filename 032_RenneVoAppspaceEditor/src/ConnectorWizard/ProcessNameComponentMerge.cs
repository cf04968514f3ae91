/*
 * Replaces one part of an existing person name with incoming data and formats the result in a
 * chosen order. Perform reads the existing name from the manager's extract strategy. Generated
 * code reads it from RawExtract or Extract of screenLink, as UseRawExtract chooses.
 * MergeNameComponent parses that name, assigns the data to the selected part, and asks the parser
 * for the full name in the given order. The nested Paste variant collects sample data through
 * PasteDataForm.
 */
using System;
using System.ComponentModel;
using RenneVo.ButtonLib;
using RenneVo.ScriptEditor.ServerScriptEditor;
using RenneVo.Scripting.Utilities;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	[TypeConverter(typeof(PropertySorter))]
	public abstract class ProcessNameComponentMerge : Process
	{
		/// <summary>
		/// These values reach PersonNameParser.ToFullName as their names, passed through
		/// MergeNameComponent.
		/// </summary>
		public enum OrderTypes
		{
			FirstMiddleLast = 0,
			LastFirstMiddle = 1
		}
		
		private NameComponents _targetComponent;

		private ProcessNameComponentMerge.OrderTypes _order;

		private bool _useRawExtract = true;

		public ProcessNameComponentMerge()	:base(){}

		public ProcessNameComponentMerge(ICWizManager manager): base(manager) {}

		public override string Caption
		{
			get
			{
				return "Person Name Component Merge";
			}
		}

		public override string Description
		{
			get
			{
				return "Merges an name component (First, Middle or Last) into a fullname string at the appropriate component position.";
			}
		}

		public override string Perform(string data)
		{
			// Both enums are passed by name. The existing name comes from the live extract, so
			// Manager must be set.
			return MergeNameComponent(data.ToString(),_targetComponent.ToString(), Order.ToString(), Manager.ExtractStrategy.Extract().ToString());
		}

		#region code
		//DO NOT Modify this Process is supported internally by ConnectorWizard.cs
		public static string MergeNameComponent(string data, string targetComponent, string order, string nameFull)
		{	


			PersonNameParser existingName = new PersonNameParser(nameFull);
			// A target not listed here leaves the parsed name unchanged, so the call only
			// reformats the existing name instead of throwing.
			if (targetComponent == "First")
				existingName.First  = data;
			else if (targetComponent == "Middle")
				existingName.Middle = data;
			else if (targetComponent == "Last")
				existingName.Last   = data;
			else if (targetComponent == "FirstAndMiddle")
				existingName.FirstAndMiddle = data; 
			return existingName.ToFullName(order);

		}

		public override string GetCode()
		{
			string rawStr	= UseRawExtract ? "RawExtract" : "Extract";
			// For Middle, LastFirstMiddle and the raw extract this gives data
			// =(MergeNameComponent(data,"Middle", "LastFirstMiddle", (string)
			// RawExtract(screenLink)));.
			return String.Format("data =(MergeNameComponent(data,\"{0}\", \"{1}\", (string) {2}(screenLink)));", TargetComponent.ToString(), Order.ToString(), rawStr);
		}
		public override string GetSupportingMethods()
		{
			return ConnectorWizard.GetEmbeddedCodeTemplate("ProcessNameComponentMerge.code");
		}


		public override string[] GetUsings()
		{
			return new[]{"using System.Text.RegularExpressions;\n" +
							"using RenneVo.Scripting.Utilities;"
						};
		}

		#endregion

		[Description("The name components to be filtered.")]
		[Browsable(true),DefaultValue(NameComponents.First)]
		[PropertyOrder(0)]
		public NameComponents TargetComponent
		{
			get	{ return _targetComponent;}
			set	{ _targetComponent = value;}
		}

		[Description("The order of the components within string to be pasted.")]
		[Browsable(true),DefaultValue(OrderTypes.FirstMiddleLast)]
		[PropertyOrder(3)]
		public OrderTypes Order
		{
			get	{ return _order;}
			set	{ _order = value;}
		}

		[Browsable(true)]
		[Description("If true, the existing value used for merging will be read from the raw extract, bypassing post-extract processing.")]
		[DefaultValue(true)]
		[PropertyOrder(2)]
		public bool UseRawExtract
		{
			get	{ return _useRawExtract;}
			set	{ _useRawExtract = value;}
		}

		
		public class ProcessNameComponentMergePaste : ProcessNameComponentMerge , IProcessPaste
		{
			public ProcessNameComponentMergePaste() :base(){}

			public ProcessNameComponentMergePaste(ICWizManager manager): base(manager) {}

			public override string Test()
			{
				// A null from the paste dialog means it was cancelled, and the test returns an
				// empty string without merging.
				string pasteData = PasteDataForm.Edit();
				if (pasteData == null) return "";
				return Perform(pasteData).ToString();
			}
		}
	}
}
