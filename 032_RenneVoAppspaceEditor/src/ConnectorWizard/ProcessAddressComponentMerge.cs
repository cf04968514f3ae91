/*
 * Replaces one part of an existing multiline address with incoming data and rebuilds the address
 * text. During Perform the existing address comes from the manager's extract strategy. In
 * generated code it comes from RawExtract or Extract of screenLink, as UseRawExtract chooses.
 * MergeAddressComponent parses that address, puts data in place of the chosen part, fills a blank
 * city or state with a placeholder, and joins the non-blank lines with the newline marker. The
 * nested Paste variant asks for sample data through PasteDataForm before merging.
 */
using System;
using System.ComponentModel;
using RenneVo.ButtonLib;
using RenneVo.ScriptEditor.ServerScriptEditor;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	[TypeConverter(typeof(PropertySorter))]
	public abstract class ProcessAddressComponentMerge : Process
	{


		private NewLineMarkers _newLineMarker;
		
		private AddressComponents _targetComponent;

		/// <summary>
		/// Defaults to true, matching the DefaultValue on UseRawExtract, so generated code reads
		/// RawExtract unless this is changed.
		/// </summary>
		private bool _useRawExtract = true;

		public ProcessAddressComponentMerge()	:base(){}

		public ProcessAddressComponentMerge(ICWizManager manager): base(manager) {}

		public override string Caption
		{
			get
			{
				return "Address Component Merge";
			}
		}

		public override string Description
		{
			get
			{
				return "Merges an address component (City, State, etc...) into a multiline address string at the appropriate component position.  The string must be formatted AddressLine1 / AddressLine2 / City, State Zip / Country.";
			}
		}

		/// <summary>
		/// The existing address is read live from Manager.ExtractStrategy on each call, so Manager
		/// must be set. The data argument is the new value for the chosen part.
		/// </summary>
		public override string Perform(string data)
		{
			return MergeAddressComponent(data.ToString(),_targetComponent.ToString(), NewLineMarkerChars, Manager.ExtractStrategy.Extract().ToString());
		}

		private string NewLineMarkerCharsForCode
		{
			get
			{
				switch (NewLineMarker)
				{
					case NewLineMarkers.CrLf:
						return "\\r\\n";
					case NewLineMarkers.Cr:
						return "\\r";
					case NewLineMarkers.Lf:
						return "\\n";

					default:
						throw new NotImplementedException();
				}
			}
		}

		private string NewLineMarkerChars
		{
			get
			{
				switch (NewLineMarker)
				{
					case NewLineMarkers.CrLf:
						return "\r\n";
					case NewLineMarkers.Cr:
						return "\r";
					case NewLineMarkers.Lf:
						return "\n";

					default:
						throw new NotImplementedException();
				}
			}
		}	
		[DefaultValue(NewLineMarkers.CrLf)]
		[Description("The character(s) that are used to seperate new lines, such as Carriage Return (Cr) or Carriage Return / Line Feed (CrLf).")]
		[PropertyOrder(1)]
		public NewLineMarkers NewLineMarker
		{
			get	{return _newLineMarker;}
			set	{_newLineMarker = value;}
		}				

		#region code
		//DO NOT Modify this Process is supported internally by ConnectorWizard.cs
		public static string MergeAddressComponent(string	data, string targetComponent, string newLineMarker, string fullAddress)
		{	

			// Parses the existing full address, not the incoming data. The data only ever replaces
			// the selected part.
			RenneVo.Scripting.Utilities.AddressParser ExistingAddress = new RenneVo.Scripting.Utilities.AddressParser(fullAddress, newLineMarker);
			string line1	= targetComponent == "Line1"   ? data: ExistingAddress.Line1;
			string line2	= targetComponent == "Line2"   ? data: ExistingAddress.Line2;
			string city		= targetComponent == "City"    ? data: ExistingAddress.City;
				   // An empty or null city or state becomes the literal placeholder {City} or
				   // {State}. For example, an empty city, state TX and zip 78701 give "{City}, TX
				   // 78701".
				   city		= (city == null || city==String.Empty) ? "{City}":city;
			string state	= targetComponent == "State"   ? data: ExistingAddress.State;
				   state	= (state == null || state==String.Empty) ? "{State}":state;

			string zip		= targetComponent == "Zip"     ? data: ExistingAddress.Zip;
			string country	= targetComponent == "Country" ? data: ExistingAddress.Country;

			// The third line always contains ", ", so it is never blank after trimming and is
			// always kept.
			string[] lines = new string[]{line1,line2,city + ", " + state + " " + zip,country};

			string finished = "";
			// Lines that are blank or only whitespace are dropped, and each kept line gets a
			// marker after it. For example, "1 Main St", an empty line2, "Austin, TX 78701" and an
			// empty country give "1 Main St\r\nAustin, TX 78701\r\n" before the last marker is
			// removed.
			foreach (string l in lines)
				finished += (l.Trim()=="")?"":l + newLineMarker;
			

			// Removes the one marker left after the last kept line.
			if (finished.EndsWith(newLineMarker))
				finished = finished.Substring(0,finished.Length - (newLineMarker.Length));
				
			return finished;

		}

		public override string GetCode()
		{
			string rawStr	= UseRawExtract ? "RawExtract" : "Extract";
			// UseRawExtract decides whether the script reads the existing address through
			// RawExtract or Extract. The result is cast to string for the merge call.
			return String.Format("data =(MergeAddressComponent(data,\"{0}\",\"{1}\", (string) {2}(screenLink)));", TargetComponent.ToString(),NewLineMarkerCharsForCode, rawStr);
		}
		public override string GetSupportingMethods()
		{
			return ConnectorWizard.GetEmbeddedCodeTemplate("ProcessAddressComponentMerge.code");
		}


		public override string[] GetUsings()
		{
			return new string[] 
									{
										"using System.Text.RegularExpressions;\n" +
										"using RenneVo.Scripting.Utilities;"
									};
		}

		#endregion

		[Description("The address components to be filtered.")]
		[Browsable(true),DefaultValue(AddressComponents.Line1)]
		[PropertyOrder(0)]
		public AddressComponents TargetComponent
		{
			get	{ return _targetComponent;}
			set	{ _targetComponent = value;}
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


		public class ProcessAddressComponentMergePaste : ProcessAddressComponentMerge , IProcessPaste
		{
			public ProcessAddressComponentMergePaste() :base(){}

			public ProcessAddressComponentMergePaste(ICWizManager manager): base(manager) {}

			public override string Test()
			{
				// A null from PasteDataForm.Edit means the dialog was cancelled, and the test
				// returns an empty string.
				string pasteData = PasteDataForm.Edit();
				if (pasteData == null) return "";
				return Perform(pasteData).ToString();
			}
		}
	}
}
