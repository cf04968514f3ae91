/*
 * Acts as an extract/paste source that hands back one stored string on every extract and refuses
 * every paste, with fixed capability flags that tell callers so.
 */
using System.Xml.Serialization;

namespace RenneVo.Core
{
	/// <summary>
	/// Extractor that always yields a constant value and never pastes.
	/// </summary>
	public class ConstantExtractorPastor : IExtractPastable
	{
		#region Constructors
		public ConstantExtractorPastor(){}
		public ConstantExtractorPastor(string value)
		{
			_value = value;
		}
		#endregion

		#region Properties
		public string Value
		{
			get{return _value;}
			set{_value = value;}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Both Paste overloads ignore the data and return false; the second also sets
		/// resultMessage to an empty string.
		/// </summary>
		public bool Paste(string data)
		{
				return(false);
		}

		public bool Paste(string data, out string resultMessage)
		{
			resultMessage = "";
			return(false);
		}

		public int GetPasteTimeout()
		{
			return(200);
		}

		public bool Extract(out string data, out string resultMessage)
		{
			resultMessage = "";
			return(Extract(out data));
		}

		public bool Extract(out string data)
		{
			data = Value;
			return(true);
		}
		/// <summary>
		/// All three Extract overloads return Value: this one calls Extract(out), which always
		/// succeeds. With the parameterless constructor and no setter call, the result is null.
		/// </summary>
		public string Extract()
		{
			string res;
			Extract(out res);
			return(res);
		}

		#endregion

		#region Misc.
		private string _value;


		/// <summary>
		/// Every flag and Key is marked XmlIgnore, so XML serialization carries only Value.
		/// </summary>
		[XmlIgnore]
		public bool IsExtractAllowed
		{
			get {return(true);}
		}

		[XmlIgnore]
		public bool IsExtractable
		{
			get {return(true);}
		}

		[XmlIgnore]
		public bool IsPasteAllowed
		{
			get {return(false);}
		}

		[XmlIgnore]
		public bool IsPasteable
		{
			get {return(false);}
		}

		[XmlIgnore]
		public string Key
		{
			get {return("");}
		}
		#endregion
	}
}
