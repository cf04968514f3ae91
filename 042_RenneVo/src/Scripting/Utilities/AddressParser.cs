using System;
using System.Text.RegularExpressions; 
using System.Collections;

namespace RenneVo.Scripting.Utilities
{ 

 /// <summary> 
 /// This class parses a string containing address information into the city, state and zip. 
 /// </summary> 
 public class AddressParser 
 { 
		// Text Array 
		private string[] _lines = new string[6]{"","","","","",""};     
		private string _line1=""; 
		private string _line2=""; 
		private string _city=""; 
		private string _state=""; 
		private string _zip=""; 
		private string _country=""; 
	 
		/// <summary> 
		/// class contructor 
		/// </summary> 
		/// <param name="add">string containing address information</param> 
		/// <param name="newLineMarker">char that represents a new line in the address</param> 
		public AddressParser(string add, string newLineMarker) : this(add, newLineMarker.ToCharArray())
		{

		}
		internal AddressParser(string add, char[] newLineMarker)
		{
			try
			{
				// Empty segments are dropped, so consecutive markers do not create blank lines.
				ArrayList al = new ArrayList();

				foreach (string s in add.Split(newLineMarker))
				{
					//Eliminate any blank lines
					if (s != "")
					{
						al.Add(s);
					}
				}

				_lines = (string[])al.ToArray(typeof(string));
			 
				// Scans from the last line upward, so the lowest line shaped like "City, State
				// Zip" wins.
				for (int x=_lines.Length - 1; x >= 0; x--) 
				{ 
					// Group 1 is the city before the comma, group 2 an optional state, group 3 an
					// optional 5 to 10 character zip of digits and hyphens.
					string pattern = @"(^[a-zA-Z-/{} ]+[^\s])\s*?,\s*([ a-zA-Z{}-]*[a-zA-Z{}])?\s*([0-9-]{5,10})?\s*"; 
					Match m = Regex.Match(_lines[x], pattern); 
                
					if (m.Success) 
					{ 
						// A comma alone is not enough; a state or zip must follow, else the line
						// is treated as street text.
						if (m.Groups[2].Value != string.Empty || m.Groups[3].Value != string.Empty ) 
						{ 
							_city = m.Groups[1].Value; 
							_state = m.Groups[2].Value; 
							_zip = m.Groups[3].Value; 
							 
							// Lines above the city line fill Line1 and Line2; any third line above
							// is dropped.
							if (x != 0) 
							{ 
								_line1 = _lines[0]; 
							}              
                      
							if (x > 1) 
							{ 
								_line2 = _lines[1]; 
							} 
                      
							// Only the line right after the city line becomes the country; later
							// lines are ignored.
							if (x != _lines.Length-1) 
							{ 
								_country = _lines[x+1]; 
							}  
                      
							return; 
						} 
					} 
				} 
	            
				// Fallback without a comma: the last space-separated word of the city line is the
				// state, e.g. "Springfield IL" gives city "Springfield", state "IL".
				if (_lines.Length >= 4)
				{
					_line1 = _lines[0];
					_line2 = _lines[1];

					string[] cstr = _lines[2].Split(' ');
					_state = (cstr.Length == 1) ? "" : cstr[cstr.Length-1];
					// Replace removes every occurrence of the state text, so a city containing
					// that word is shortened too.
					_city = (_state == "") ? _lines[2] : _lines[2].Replace(_state, "").Trim(); 
					_country = _lines[3];
				}
				//When the delivery address contains two lines (street number, street name)
				else if (_lines.Length == 3)
				{
					_line1 = _lines[0];
					_line2 = _lines[1];

					string[] cstr = _lines[2].Split(' ');
					_state = (cstr.Length == 1) ? "" : cstr[cstr.Length-1];
					_city = (_state == "") ? _lines[2] : _lines[2].Replace(_state, "").Trim(); 
				}
				else if (_lines.Length == 2)
				{
					_line1 = _lines[0];

					string[] cstr = _lines[1].Split(' ');
					_state = (cstr.Length == 1) ? "" : cstr[cstr.Length-1];
					_city = (_state == "") ? _lines[1] : _lines[1].Replace(_state, "").Trim(); 
				} //When the delivery address contains just one line (city, state)
				else if (_lines.Length == 1)
				{
					string[] cstr = _lines[0].Split(' ');

					_state = (cstr.Length == 1) ? "" : cstr[cstr.Length-1];
					_city = (_state == "") ? _lines[0] : _lines[0].Replace(_state, "").Trim(); 
				}
			} 
			catch
			{ 
			}
		}
		/// <summary> 
		/// address line 1 
		/// </summary> 
		public string Line1
		{
			get 
			{ 
				return _line1.Trim(); 
			}
		}

		/// <summary> 
		/// address line 2 
		/// </summary> 
		public string Line2
		{
			get 
			{ 
				return _line2.Trim(); 
			}
		}

		/// <summary> 
		/// city 
		/// </summary> 
		public string City
		{
			get 
			{ 
				return _city.Trim(); 
			}
		}
     
		/// <summary> 
		/// state 
		/// </summary> 
		public string State
		{
			get 
			{ 
				return _state.Trim();
			} 
		}

		/// <summary> 
		/// zip 
		/// </summary> 
		public string Zip
		{
			get 
			{ 
				return _zip.Trim(); 
			}
		}

		/// <summary> 
		/// country
		/// </summary> 
		public string Country
		{
			get 
			{ 
				return _country.Trim(); 
			}
		}
 }
} // namespace 
