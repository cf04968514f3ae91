using System;

namespace RenneVo.Scripting.Actions
{
	#region TextPart
	/// <summary>
	/// Represents a delimited part of a text string, typically defined by 
	/// a TextParsingDefinition value
	/// </summary>
	internal class TextPart
	{
		private readonly TextParsingDefinition _parser;
		private string _value;
		private int _start;
		private int _length;
		private readonly string _caption;
		private readonly TextPartValidationDelegate _validator;
		#region Constructor
		/// <summary>
		/// Start and length must be non-negative and the caption non-empty. SetPosition then reads
		/// Parser.Text, so parser and its text must be set before this call.
		/// </summary>
		internal TextPart(string caption, int start, int length, TextPartValidationDelegate validator,
			TextParsingDefinition parser)
		{
			if(start < 0 || length < 0)
			{
				throw new Exception("Text part requires that start and length values be non-negative");
			}
			if(string.IsNullOrEmpty(caption))
			{
				throw new Exception("Text part requires a unique caption");
			}
			_caption = caption;
			_parser = parser;
			_validator = validator;
			SetPosition(start, length);
		}
		#endregion

		#region public members
		/// <summary>
		/// Returns the ending position of this element in a text string
		/// </summary>
		public int End
		{
			get
			{
				// A part at start 3 with length 4 ends at 6, and PositionAfter is 7. A zero-length
				// part ends one before its start.
				return Start + Length - 1;
			}
		}

		/// <summary>
		/// The number of the first character that follows this text part
		/// </summary>
		public int PositionAfter
		{
			get
			{
				return End + 1;
			}
		}

		/// <summary>
		/// The TextParsing definition object using this TextPart
		/// </summary>
		public TextParsingDefinition Parser
		{
			get				
			{
				return _parser;
			}
		}

		/// <summary>
		/// Returns true if this text part exists in the parsed text
		/// </summary>
		public bool IsDefined
		{
			get
			{
				return Length > 0;
			}
		}

		/// <summary>
		/// Undefines this element, which means that its position and value become
		/// null
		/// </summary>
		public void Undefine()
		{
			// SetPosition(0, 0) throws when Parser.Text is empty, because start 0 is then past the
			// last index.
			SetPosition(0, 0);
			_value = null;
		}

		/// <summary>
		/// Returns true of this text part is valid as determined by the 
		/// validation delegate, if any, attached to its definition
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		public bool IsValid(out string message)
		{
			return IsValid(out message, Value);
		}

		/// <summary>
		/// Returns true of this text part is valid as determined by the 
		/// validation delegate, if any, attached to its definition
		/// </summary>
		/// <param name="message"></param>
		/// <param name="value">The value to check</param>
		/// <returns></returns>
		public bool IsValid(out string message, string value)
		{
			if(_validator == null)
			{
				message = "";
				return true;
			}
			try
			{
				// An exception thrown by the validator is turned into a false result carrying the
				// exception's message.
				return Validator(value, out message);	
			}
			catch(Exception ex)
			{
				message = ex.Message;
				return false;
			}
			
		}

		/// <summary>
		/// This value will always mirror the text from the provided text to the
		/// proper position specified when this element was created
		/// </summary>
		public string Value
		{
			get
			{
				return _value;
			}
			set
			{
				// Undefine runs first, so the assigned text is kept while Start and Length are
				// both 0 and IsDefined is false.
				Undefine();
				_value = value;
			}
		}

		/// <summary>
		/// This will always be a value from 0 to the maximum position computed
		/// by Start + Length - 1;
		/// </summary>
		internal void SetPosition(int start, int length)
		{
			// Start must index an existing character, and start + length must not pass the end.
			// For text of length 10, start 9 with length 1 is allowed but start 9 with length 2
			// throws.
			if(start < 0 || start > Parser.Text.Length - 1 ||
				((start + length) > Parser.Text.Length))
			{
				throw new Exception("Invalid text part position: " + start + ", " + length);
			}
			_start = start;
			_length = length;
			_value = Parser.Text.Substring(start, length);
		}

		public int Start
		{
			get
			{
				return _start;
			}
		}

		#endregion

		public int Length
		{
			get
			{
				return _length;
			}
		}

		public string Caption
		{
			get
			{
				return _caption;
			}
		}

		/// <summary>
		/// Optional validation delegate to check for valid values in each possible spot
		/// </summary>
		public TextPartValidationDelegate Validator
		{
			get
			{
				return _validator;
			}
		}

		/// <summary>
		/// Returns true if this part's value is defined and not an empty string
		/// </summary>
		public bool HasValue
		{
			get
			{
				return !string.IsNullOrEmpty(_value);
			}
		}

		/// <summary>
		/// Returns true if the given char position is inside this part's bounds
		/// </summary>
		/// <param name="position"></param>
		/// <returns></returns>
		public bool IsPositionInBounds(int position)
		{
			// An undefined part contains no position, not even its own Start.
			return IsDefined && (position >= Start && position <= End);
		}
	}
	#endregion
}
