using System;
using System.Collections;

namespace RenneVo.Scripting.Utilities
{
	public class PersonNameParser
	{
		private string _first=""; 
		private string _middle=""; 
		private string _last=""; 
		private static ArrayList _suffixList;

		/// <summary>
		/// Instantiates a new PersonName object.
		/// </summary>
		/// <param name="namefull">Formal representation of a name</param>
		public PersonNameParser(string namefull)
		{
			try
			{
				// "Last, First Middle" form: text before the first comma is the last name, the
				// first word after it the first name, the rest middle.
				if(namefull.IndexOf(",") >= 0)
				{
					string[] nametmp = namefull.Split(",".ToCharArray()); 
					_last = nametmp[0]; 
					// A second comma cuts off everything after it; a trailing comma gives an empty
					// first name.
					string[] fm  = (nametmp[1].Trim()).Split(" ".ToCharArray()); 
					_first = fm[0]; 
					for(int x=1; x < fm.Length; x++)
					{
						_middle+=fm[x] + " ";
					}
				}
				//If the comma does not exist in the full name then we 
				//know that the elements are space delimtied.
				else
				{ 
					// Splitting on single spaces means doubled spaces produce empty words that end
					// up in the middle name.
					string[] nam = (namefull).Split(" ".ToCharArray()); 
					_first = nam[0]; 
					int adj  = 0; 
					if(nam.Length == 1)
					{
						_last=""; 
						adj = 0; 
					}
					else
					{
						_last = nam[nam.Length-1]; 
						adj = nam.Length-1; 
					}

					int middleEnd = adj;
					// When the last word is a suffix such as "JR", the word before it becomes the
					// last name and the suffix is dropped, e.g. "John Paul Smith Jr" gives middle
					// "Paul", last "Smith".
					if (SuffixList.Contains(_last.ToUpper()))
					{
						// With only two words the suffix itself is kept as the last name.
						_last = (nam.Length == 2) ? _last : nam[adj-1];
						middleEnd = adj - 1;
					}


					for(int x = 1; x < middleEnd; x++)
					{
						_middle  += nam[x] + " ";
					}
				}
			}
			catch 
			{
			}

		}


		/// <summary>
		/// Gets the first name.
		/// </summary>
		public string First
		{
			get{return _first.Trim();}
			set{_first = value;}
		}

		/// <summary>
		/// Gets the middle name.
		/// </summary>
		public string Middle
		{
			get{return _middle.Trim();}
			set{_middle = value;}
		}


		/// <summary>
		/// Gets the last name.
		/// </summary>
		public string Last
		{
			get{return _last.Trim();}
			set{_last = value;}
		}

		/// <summary>
		/// Convert to fullname based on order
		/// </summary>
		/// <param name="order">FirstMiddleLast, LastFirstMiddle</param>
		/// <returns>string</returns>
		public string ToFullName(string order)
		{
			switch (order)
			{
				case "FirstMiddleLast":
					return  (First + ((Middle == String.Empty)? "": " ") + Middle + " " + Last).Trim();
				case "LastFirstMiddle":
					// With no last name, the comma is omitted and the result starts with the first
					// name.
					return  (Last + ((Last == String.Empty)? "": ", ") + First + " " + Middle).Trim();
				default:
					// Any other order string yields an empty string.
					return "";
			}
		}

	/// <summary>
	/// Gets the suffix list.
	/// </summary>
		internal static ArrayList SuffixList
		{
			get
			{
				//Load _suffixList if null
				if (_suffixList == null)
				{
					_suffixList = new ArrayList();
					_suffixList.Add("I");
					_suffixList.Add("II");
					_suffixList.Add("III");
					_suffixList.Add("JR.");
					_suffixList.Add("JR");
					_suffixList.Add("JUNIOR");
					_suffixList.Add("SR.");
					_suffixList.Add("SR");
					_suffixList.Add("SENIOR");
				}
				return _suffixList;
			}
		}

		/// <summary>
		/// Get or set First &amp; Middle names.
		/// </summary>
		public string FirstAndMiddle
		{
			get
			{
				return (First + " " + Middle).Trim();
			}
			set
			{
				// Splits into at most two pieces, so everything after the first space becomes the
				// middle name.
				string[] str = value.Trim().Split(" ".ToCharArray(), 2);
				First = (str.Length > 0) ? str[0] : "";
				Middle = (str.Length == 2) ? str[1] : "";
			}
		}
	}//end class
} // namespace
