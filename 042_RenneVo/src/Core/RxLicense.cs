/*
 * Holds license details that XmlSerializer reads and writes through Open, Save and
 * SerializeToString. IsValid checks _signature against a concatenation of selected fields, using
 * the public key of the executing assembly, unless RIUO is set. Factory methods build preset
 * licenses. Init either builds a fixed signed license in code or takes the one from AssetManager,
 * and stores the result in the static Current. Optional components are a comma list that is
 * compared in upper case.
 */
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using RenneVo.Core.Cryptography;

namespace RenneVo.Core
{
	/// <summary>Summary description for RxLicense.</summary>
	public class RxLicense
	{
		private string _otherCopyrights;
		private string _licenseName;
		private string _notes;
		private Statuses _status;
		/// <summary>
		/// Written only by IsValid, so it stays null until IsValid runs past the RIUO check.
		/// </summary>
		private string _errorMessage;
		private string _source;
		private string _limit;
		private string _signature;
		private string _optionalComponents;

		public enum Statuses
		{
			Active,
			Revoked,
			PartiallyRevoked
		}

		public RxLicense()
		{
		}

		public string OtherCopyrights
		{
			get
			{
				return _otherCopyrights;
			}
			set
			{
				_otherCopyrights = value;
			}
		}

		public string LicenseName
		{
			get
			{
				return _licenseName;
			}
			set
			{
				_licenseName = value;
			}
		}

		public string Notes
		{
			get
			{
				return _notes;
			}
			set
			{
				_notes = value;
			}
		}

		/// <summary>
		/// Status and RevokedFingerprints are not part of GetProtectedMemberString, so changing
		/// either does not affect IsValid. An unset status is Active, the enum's zero value.
		/// </summary>
		public Statuses Status
		{
			get
			{
				return _status;
			}
			set
			{
				_status = value;
			}
		}

		public string RevokedFingerprints { get; set; }

		/// <summary>
		/// When RIUO is true, this returns true at once and leaves ErrorMessage untouched.
		/// </summary>
		public bool IsValid()
		{
			if (RIUO) return true; // internal use only, always valid

			// Reset so that repeated calls do not accumulate messages from earlier runs.
			_errorMessage = "";

			Assembly assembly = Assembly.GetExecutingAssembly();
			AssemblyName assemblyName = assembly.GetName();

			string memberString = GetProtectedMemberString();
			// A blank signature fails without calling the verifier.
			if (Utility.IsBlank(_signature) || !SignatureUtil.IsSignatureValid(assemblyName.GetPublicKey(), _signature, memberString))
			{
				_errorMessage += "Digital signature does not match for:" + _licenseName;
			}

			// The license is valid exactly when no message was appended.
			return Utility.IsBlank(_errorMessage);
		}

		public string ErrorMessage
		{
			get
			{
				return _errorMessage;
			}
		}

		public static RxLicense CreateDefault()
		{
			return
				new RxLicense()
					{
						LicenseName = "New Licensee 1",
						Source = "RallaTia",
						Limit = "1 User",
						OtherCopyrights = "Additional Copyrights: AForgeNet.net Imaging Library, Google's Tesseract OCR, and Leptonica Image Processing Library.  For details visit our 3rd party licensing page at http://vendor.example/thirdparty/licensing.html",
						OptionalComponents = "DevTools, NoCommandLine"
					};
		}



		/// <summary>
		/// RIUO is true, so IsValid passes without a signature check. SetTrialMode marks the
		/// license as a trial, and evalCode ends up in LicenseName.
		/// </summary>
		public static RxLicense CreateTrial(string evalCode)
		{
			RxLicense license =
				new RxLicense()
					{
						LicenseName = "Trial License - " + evalCode,
						OtherCopyrights = "Additional Copyrights: AForgeNet.net Imaging Library, Google's Tesseract OCR, and Leptonica Image Processing Library.  For details visit our 3rd party licensing page at http://vendor.example/thirdparty/licensing.html",
						Source = "RallaTia",
						OptionalComponents = "DevTools",
						Limit = "1 User for Trial Only",
						RIUO = true
					};

			license.SetTrialMode(true);

			return license;
		}

		/// <summary>
		/// The file is written before returning. Errors while serializing are swallowed by Save,
		/// but an error opening the file propagates.
		/// </summary>
		public static RxLicense CreateInternal(string fileName)
		{
			RxLicense license =
				new RxLicense()
					{
						LicenseName = "RallaTia Internal Use",
						Source = "RallaTia",
						OtherCopyrights = "Additional Copyrights: AForgeNet.net Imaging Library, Google's Tesseract OCR, and Leptonica Image Processing Library.  For details visit our 3rd party licensing page at http://vendor.example/thirdparty/licensing.html",
						OptionalComponents = "DevTools,SeedCreator",
						Limit = "1 User - Internal Use Only",
						RIUO = true
					};

			license.Save(fileName);

			return license;
		}

		/// <summary>
		/// Included in the protected string as "True" or "False", so flipping it changes what the
		/// signature is checked against.
		/// </summary>
		public bool RIUO { get; set; }


		public string Source
		{
			get
			{
				return _source;
			}
			set
			{
				_source = value;
			}
		}

		public string Limit
		{
			get
			{
				return _limit;
			}
			set
			{
				_limit = value;
			}
		}


		/// <summary>
		/// The reader is created outside the try, so a missing file throws its own exception.
		/// Deserialization errors are wrapped in ApplicationException with the inner text.
		/// </summary>
		public static RxLicense Open(string fileName)
		{
			StreamReader reader = new StreamReader(fileName);
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(RxLicense));
				return (RxLicense)serializer.Deserialize(reader);
			}
			catch (System.Exception e)
			{
				throw new System.ApplicationException("License open failed: " + e);
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Serialization errors are discarded, so the caller cannot tell whether the file is
		/// complete.
		/// </summary>
		public void Save(string fileName)
		{
			TextWriter writer = new StreamWriter(fileName);
			try
			{
				XmlSerializer serializer = new XmlSerializer(GetType());
				serializer.Serialize(writer, this);
			}
			catch
			{
				return;
			}
			finally
			{
				writer.Close();
			}
		}

		/// <summary>
		/// Stays null until Init runs or a caller assigns it.
		/// </summary>
		public static RxLicense Current { get; set; }

		/// <summary>
		/// Field order is fixed, and reordering or adding fields changes the signed text. Null
		/// fields concatenate as empty: LicenseName "A", Limit "1 User", Source "S", RIUO false,
		/// others null gives "A1 UserSFalse".
		/// </summary>
		public string GetProtectedMemberString()
		{
			return LicenseName + Limit + Source + RIUO.ToString() + OtherCopyrights + OptionalComponents + Notes;
		}

		/// <summary>
		/// Returns null when serialization fails.
		/// </summary>
		public string SerializeToString()
		{
			TextWriter streamWriter = new StringWriter();
			try
			{
				XmlSerializer serializer = new XmlSerializer(GetType());
				serializer.Serialize(streamWriter, this);
				return streamWriter.ToString();
			}
			catch
			{
				return null;
			}
			finally
			{
				streamWriter.Close();
			}
		}

		public string Signature
		{
			get
			{
				return _signature;
			}
			set
			{
				_signature = value;
			}
		}

		public string OptionalComponents
		{
			get
			{
				return _optionalComponents;
			}
			set
			{
				_optionalComponents = value;
			}
		}

		
		/// <summary>
		/// Stores a fixed marker in TC, which IsTrial compares exactly. TC is serialized but is not
		/// part of the protected string.
		/// </summary>
		public void SetTrialMode(bool value)
		{
			if (value)
				TC = "87838366633A";
			else
				TC = null;
		}

		public string TC { get; set; }

		public bool IsTrial
		{
			get
			{
				return TC == "87838366633A";
			}
		}

		public bool IsAnonymousLicenseCheck
		{
			get
			{
				return IsOptionalComponentAvailable("ANONYMOUS");
			}
		}


		/// <summary>
		/// The component must be non-null; it is upper-cased but not trimmed. With "DevTools,
		/// NoCommandLine", the list is DEVTOOLS and NOCOMMANDLINE, so "devtools" is found.
		/// </summary>
		public bool IsOptionalComponentAvailable(string component)
		{
			var list = new System.Collections.Generic.List<string>(GetOptionalComponentList());
			return list.Contains(component.ToUpper());
		}

		public string[] GetOptionalComponentList()
		{
			var l = new System.Collections.Generic.List<string>();
			if (!string.IsNullOrEmpty(OptionalComponents))
			{
				// RemoveEmptyEntries drops ",,", but an entry of only spaces becomes "" after Trim
				// and is kept.
				string[] comps = OptionalComponents.Split(new string[]{","}, System.StringSplitOptions.RemoveEmptyEntries);
				foreach (var c in comps)
				{
					l.Add(c.Trim().ToUpper());
				}
			}
			return l.ToArray();
		}

		/// <summary>
		/// AssetManager.Current must be set before this runs. If any of the three provider checks
		/// is true, the license is built here; otherwise the user license comes from AssetManager.
		/// </summary>
		public static void Init()
		{
			if (AssetManager.Current.Provider.IsAlvaDorAttended() || AssetManager.Current.Provider.IsAlvaDorUnattended() || AssetManager.Current.Provider.IsAlvaDorUnattendedAndLegacy())
			{
				Current = new RxLicense();
				Current.OtherCopyrights = "Additional Copyrights: AForgeNet.net Imaging Library, see license at http://www.gnu.org/copyleft/lesser.html";
				Current.LicenseName = "AlvaDor Production";
				Current.Notes = "Used in production by Northwind and all customers";
				Current.Status = Statuses.Active;
				Current.RIUO = false;
				Current.Source = "RallaTia";
				Current.Limit = "Single-Purpose Open License";
				// IsValid checks this against the LicenseName, Limit, Source, RIUO,
				// OtherCopyrights, OptionalComponents and Notes values set here, so editing any of
				// them changes the checked string.
				Current.Signature = "kiV1uyQIkZvfYwnARzmEwUh4NDbyhfsqJcFmlcCL8eHdqcURkY3C+1FuVH9ABwutTT9Ib38kEC/l3dZUIbrl342iaTfVRNyMhutVvvU6xjug2mjCESRSHQvvRNPiH4eks8V79pOWVtYkZDNSYOO2GE51u80J5xE2l2OHund0nvE=";
				Current.OptionalComponents = "DevTools";
			}
			else
				Current = AssetManager.Current.GetUserLicense();
		}

	}


}
