/*
 * Static checks on identifier text: a method name is a letter or underscore, then word characters;
 * a namespace holds only letters, digits, dots and underscores, with no dot at either end.
 */
using System;
using System.Text.RegularExpressions;


namespace RenneVo.Core 
{

	public class Validator {


		public static bool IsValidMethodName(string name)
		{
			if( name == null )
				return false;

			Regex myRegExp = new Regex("^[a-zA-Z_]{1}[\\w]{0,}$");
			return myRegExp.IsMatch(name);
	


		}


		public static bool IsValidCSNamespace(string ns)
		{
			if( ns == null )
				return false;

			for( int index = 0; index < ns.Length; index++ )
			{
				char c = ns.Substring(index,1).ToCharArray()[ 0 ];

				if( !char.IsLetterOrDigit(c) && c != '.' && c != '_' )
					return false;
			}
	
			if( ns.StartsWith( "." ) || ns.EndsWith( "." ) )
				return false;

			return true;
		}
	}


}
