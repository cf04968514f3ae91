/*
 * Loads install settings from an XML file next to the executable and turns its free-text
 * Configuration and License strings into flags by regex matching. Current calls Init, which
 * deserializes the file once and keeps that instance in a static field. If loading fails, a
 * message box shows the error, Current returns null, and the next access tries again. FirstRun
 * compares the stored InstallDate with a per-user registry value. MaybeStampVersion writes that
 * value, so later runs see false.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using RenneVo.Core;

namespace RenneVo.AssetProviderBasic
{
	public class InstallData
	{
		private static InstallData _current;
		private string _configuration = "";
		private string _license = "";
		private string _installDate = "";
		private string _version = "";
		private string _installType = "";
		private string _legacyPackageMode = "";
		private string _alvaDorDomain = "";
		private bool? _firstRun;
		/// <summary>
		/// The lookbehind needs "Activate:" before the match. The greedy first group runs to the
		/// last "|", and the second group holds the rest. For example, "Activate:a|b|c" gives group
		/// 1 "a|b" and group 2 "c".
		/// </summary>
		private const string ACTIVATE_REGEX = @"(?i)(?<=Activate:)(.*)\|(.*)";

		public static bool Init()
		{
			try
			{
				if ( _current == null )
				{
					_current = InstallData.LoadFromFile( System.Windows.Forms.Application.StartupPath + @"\RenneVo.InstallData.xml" );
				}

				return true;
			}
			catch ( Exception e )
			{
				// Errors are reported to the user here rather than thrown, so callers must check
				// the false result.
				System.Windows.Forms.MessageBox.Show( e.Message );
				return false;
			}
		}

		public static InstallData Current
		{
			get
			{
				Init();
				return _current;
			}
		}

		public string Configuration
		{
			// Each getter maps null to "" so that the regex and ToLower calls below never receive
			// null.
			get { return _configuration == null ? "" : _configuration; }
			set { _configuration = value; }
		}

		public string License
		{
			get { return _license == null ? "" : _license; }
			set { _license = value; }
		}

		public string InstallDate
		{
			get { return _installDate == null ? "" : _installDate; }
			set { _installDate = value; }
		}

		public string Version
		{
			get { return _version == null ? "" : _version; }
			set { _version = value; }
		}

		public string InstallType
		{
			get { return _installType == null ? "" : _installType; }
			set { _installType = value; }
		}

		public string LegacyPackageMode
		{
			get { return _legacyPackageMode == null ? "" : _legacyPackageMode; }
			set { _legacyPackageMode = value; }
		}

		/// <summary>
		/// Address of the AlvaDor server the attended bot client signs in to.
		/// </summary>
		public string AlvaDorDomain
		{
			get { return _alvaDorDomain == null ? "" : _alvaDorDomain; }
			set { _alvaDorDomain = value; }
		}

		public string ConfigURL
		{
			get
			{
				// Returns the trimmed text after either prefix, so "Shared: x.xml " yields
				// "x.xml". It returns null when neither prefix is present, and that null drives
				// the shared and locked flags.
				Match m = Regex.Match( Configuration, @"(?i)(?<=Shared:|SharedWithPrompt:).*" );
				if ( m.Success )
					return m.Value.Trim();

				return null;
			}
		}

		public bool ConfigShared
		{
			get { return (ConfigURL != null); }
		}

		public bool ConfigSharedWithPrompt
		{
			get { return (ConfigURL != null && Configuration.ToLower().Contains( "sharedwithprompt:" )); }
		}

		public bool ConfigSharedNoPrompt
		{
			get { return (ConfigURL != null && Configuration.ToLower().Contains( "shared:" )); }
		}

		public bool ConfigPrivateUse
		{
			// This is the fallback mode, so an empty Configuration counts as private use.
			get { return (!ConfigShared && !ConfigPrivatePrompt && !ConfigPrivateCreateNew); }
		}

		public bool ConfigPrivatePrompt
		{
			get { return Regex.Match( Configuration, @"(?i)Private:PromptIfFound" ).Success; }
		}

		public bool ConfigPrivateCreateNew
		{
			get { return Regex.Match( Configuration, @"(?i)Private:CreateNew" ).Success; }
		}


		public bool ConfigLocked
		{
			get { return (ConfigURL != null); }
		}

		public bool FirstRun
		{
			get
			{
				// The result is cached per instance, so stamping the registry later does not
				// change the answer within this run.
				if ( _firstRun.HasValue ) return _firstRun.Value;
				string previousVersion = (string) RxRegistry.CurrentUser.GetValue( "InstallDate" );

				if ( previousVersion == null )
					_firstRun = true;
				else
					if ( previousVersion != Current.InstallDate )
						_firstRun = true;
					else
						_firstRun = false;

				return _firstRun.Value;
			}
		}

		public void MaybeStampVersion()
		{
			// Stamps only on a first run, which keeps the registry values unchanged when the dates
			// already match.
			if ( !FirstRun )
				return;

			RegistryKey rk = RxRegistry.CurrentUser;
			rk.SetValue( "InstallDate", InstallDate );
			rk.SetValue( "Version", Version );
		}


		public bool LicensePrompt
		{
			get { return  Regex.Match( License, @"(?i)PromptIfFound" ).Success; }
		}

		public bool LicenseUse
		{
			// This is the default when License is empty or matches neither the activate pattern
			// nor PromptIfFound.
			get { return (!LicenseActivate && !LicensePrompt); }
		}

		public bool LicenseActivate
		{
			get { return Regex.Match( License, ACTIVATE_REGEX ).Success; }
		}

		public bool IsAlvaDorUnattendedAndLegacy
		{
			get 
			{
				bool value = false;

				// Both the legacy flag and the unattended install type must hold.
				value = LegacyPackageMode.ToLower().Equals( "true" );
				value &= InstallType.ToLower().Equals( "unattendedbot" );

				return value;
			}
		}

		public bool IsAttendedBot
		{
			get { return InstallType.ToLower().Equals( "attendedbot" ); }
		}

		public bool IsUnattendedBot
		{
			get { return InstallType.ToLower().Equals( "unattendedbot" ); }
		}

		public bool IsLegacy
		{
			get { return LegacyPackageMode.ToLower().Equals( "true" ); }
		}

		public string LicenseActivateCode
		{
			get
			{
				Match m = Regex.Match( License, ACTIVATE_REGEX );
				if ( m.Success )
					return m.Groups[2].Value.Trim();

				return null;
			}
		}

		public string LicenseActivateLicensee
		{
			get
			{
				Match m = Regex.Match( License, ACTIVATE_REGEX );
				if (m.Success)
					return m.Groups[1].Value.Trim();

				return null;
			}
		}

		public static InstallData LoadFromFile( string fileName )
		{
			if (!System.IO.File.Exists(fileName))
			{
				// Checking first gives Init a clear message naming the missing file.
				throw new FileNotFoundException("Cannot load InstallData", fileName);
			}

			TextReader reader = new StreamReader( fileName );
			try
			{
				XmlSerializer s = new XmlSerializer( typeof( InstallData ) );
				InstallData i = (InstallData)s.Deserialize( reader );

				// Validation runs inside the try, so the reader is closed even when the data is
				// rejected.
				i.ErrorIfInvalid();
				return i;
			}
			finally
			{
				reader.Close();
			}
		}

		protected void ErrorIfInvalid()
		{
			// The pattern is unanchored and matches anywhere in the text. "Shared:." needs at
			// least one character after the colon, while "SharedWithPrompt" needs no colon at all.
			if ( !string.IsNullOrEmpty( Configuration ) &&
				!Regex.Match( Configuration, @"(?i)Private:CreateNew|Private:UseIfFound|Private:PromptIfFound|Shared:.|SharedWithPrompt.*" ).Success )
				throw new Exception( "Invalid CONFIGURATION parameter: " + Configuration );

			// Activate needs a character after "|", and "Prompt" also accepts "PromptIfFound".
			if ( !string.IsNullOrEmpty( License ) &&
				!Regex.Match( License, @"(?i)Activate:.*\|.|UseIfFound|Prompt" ).Success )
				throw new Exception( "Invalid LICENSE parameter: " + License );

		}

		public void Save( string fileName )
		{
			TextWriter reader = new StreamWriter( fileName );
			// Serializes the runtime type, so a subclass writes its own members.
			XmlSerializer s = new XmlSerializer( GetType() );
			s.Serialize( reader, this );
			reader.Close();
		}
	}
}
