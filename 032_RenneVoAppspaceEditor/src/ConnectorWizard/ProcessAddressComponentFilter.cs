/*
 * Pulls one part of a multiline address (a line, city, state, zip or country) out of the data,
 * both live in the wizard and as generated script code. Perform and the static GetAddressComponent
 * work with real newline characters. GetCode writes a call to the same method name with the target
 * and an escaped newline marker, and the method body comes from the template returned by
 * GetSupportingMethods. NewLineMarker and TargetComponent are the settings both paths read. The
 * nested Extract variant tests against the manager's current extract.
 */
using System;
using System.ComponentModel;
using RenneVo.ButtonLib;
using RenneVo.ScriptEditor.ServerScriptEditor;
using RenneVo.Scripting.Utilities;


namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	public abstract class ProcessAddressComponentFilter : Process
	{
		private NewLineMarkers _newLineMarker;
		
		private AddressComponents _targetComponent;

		public ProcessAddressComponentFilter() :base(){}

		public ProcessAddressComponentFilter(ICWizManager manager): base(manager) {}

		public override string Caption
		{
			get
			{
				return "Address Component Filter";
			}
		}

		public override string Description
		{
			get
			{
				return "Filters an address component (City, State, etc...) from a multiline string containing a complete address.  The string must be formatted AddressLine1 / AddressLine2 / City, State Zip / Country.";
			}
		}

		/// <summary>
		/// The TargetComponent enum is passed by its name, so the switch in GetAddressComponent
		/// matches it as text. A null data throws at ToString before any parsing.
		/// </summary>
		public override string Perform(string data)
		{
			return GetAddressComponent(data.ToString(),_targetComponent.ToString(), NewLineMarkerChars);
		}


		/// <summary>
		/// Returns the marker as escape sequences (a backslash followed by r or n), not as the
		/// characters themselves, because GetCode places it inside a quoted literal of the
		/// generated script. For example, CrLf yields the four characters \r\n, which the script
		/// compiler turns back into a carriage return and a line feed.
		/// </summary>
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

		/// <summary>
		/// Returns the real newline characters used by Perform. It must map each enum value the
		/// same way as NewLineMarkerCharsForCode so that the live test and the generated script
		/// split alike. Any other enum value throws NotImplementedException.
		/// </summary>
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
		public NewLineMarkers NewLineMarker
		{
			get	{return _newLineMarker;}
			set	{_newLineMarker = value;}
		}


		
		#region code
		//DO NOT Modify this Process is supported internally by ConnectorWizard.cs
		public static string GetAddressComponent(string data, string targetComponent, string newLineMarker)
		{	
			AddressParser FullAddress = new AddressParser(data, newLineMarker);
			// The parser splits the address on the given marker, and the switch returns one of its
			// properties by name. Any text outside the six labels throws.
			switch (targetComponent)
			{
				case "Line1":
					return FullAddress.Line1;
				case "Line2":
					return FullAddress.Line2;
				case "City":
					return FullAddress.City;
				case "State":
					return FullAddress.State;
				case "Zip":
					return FullAddress.Zip;
				case "Country":
					return FullAddress.Country;

				default:
					throw new Exception("Invalid target component string");
			
			}
						
		}

		public override string GetCode()
		{
			// For City with CrLf this produces data =(GetAddressComponent(data,"City","\r\n"));
			// because the enum formats by its name.
			return String.Format("data =(GetAddressComponent(data,\"{0}\",\"{1}\"));", _targetComponent,NewLineMarkerCharsForCode);
		}

		
		public override string GetSupportingMethods()
		{
			return ConnectorWizard.GetEmbeddedCodeTemplate("ProcessAddressComponentFilter.code");
		}

		/// <summary>
		/// Both using directives share one array element, joined by a newline.
		/// </summary>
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
		public AddressComponents TargetComponent
		{
			get	{ return _targetComponent;}
			set	{ _targetComponent = value;}
		}




		/// <summary>
		/// Runs Perform on the manager's current extract, so the preview shows the filtered value.
		/// </summary>
		public override string Test()
		{
			return Perform(Manager.ExtractStrategy.Extract()).ToString();
		}

		public class ProcessAddressComponentFilterExtract : ProcessAddressComponentFilter, IProcessExtract
		{
			public ProcessAddressComponentFilterExtract() :base(){}

			public ProcessAddressComponentFilterExtract(ICWizManager manager): base(manager) {}

			public override string Test()
			{
				return Perform(Manager.ExtractStrategy.Extract()).ToString();
			}
		}
	}
}
