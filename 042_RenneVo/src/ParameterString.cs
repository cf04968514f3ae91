/*
 * Reads strings shaped like `tag: name="value", other="value"` using one shared regex. Only the
 * first match counts: its tag must equal the target ignoring case, and its param and value
 * captures become a case-insensitive dictionary that GetParameter and GetParameters read, both
 * yielding null on a tag mismatch. IsValid requires that first match to span the whole input.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

public class ParameterString
{
	static Regex objRegEx  = new Regex(@"((([\s]*(?<tag>[\w|\d|_|-]+)[\s]*[:])([\s]*((?<param>[\d|\w|_|-]+)[\s]*=[\s]*""(?<value>.*?)""[\s]*[,]))*([\s]*((?<param>[\d|\w|_|-]+)[\s]*=[\s]*""(?<value>.*?)""[\s]*)))|(([\s]*(?<tag>[\w|\d|_|-]+)[\s]*[:])))",RegexOptions.Compiled );
	
	private static HybridDictionary GetDictionaryList(string input, string target) 
	{
		HybridDictionary list = null;
		MatchCollection mcol = objRegEx.Matches(input);
		if(mcol.Count > 0 && String.Compare(mcol[0].Groups["tag"].Value,target.Trim(),StringComparison.OrdinalIgnoreCase) == 0)
		{
			Match m = mcol[0];                           
			// Get Names and Values
			list = new HybridDictionary( true );
			// Param and value are captured in the same repetition, so index i pairs them: `mail:
			// to="x", cc="y"` with target "MAIL" gives {to: x, cc: y}.
			CaptureCollection cn = m.Groups["param"].Captures;
			CaptureCollection cv = m.Groups["value"].Captures;
			for(int i = 0; i< cn.Count; i++)   
			{
				list.Add( cn[i].Value, cv[i].Value ); 
			}
		}
		return list;
	}

	public static string GetParameter(string input, string target, string param) 
	{
		string outval = null;
		HybridDictionary dict = GetDictionaryList(input, target);
		if(dict != null && dict.Count > 0)
		{
			outval = (string)dict[param.Trim()];
		}
		

		return outval;
	}

	public static DictionaryEntry[] GetParameters(string input, string target) 
	{
		DictionaryEntry[] list=null;
		HybridDictionary dict = GetDictionaryList(input, target);
		if(dict != null)
		{
			list = new DictionaryEntry[dict.Count];
			dict.CopyTo(list, 0);
		}
		return list;
	}

	public static string GetTarget(string input) 
	{
		if(input.IndexOf(":") != -1)
		{
			// Only the text before the first colon is used; if it is empty or whitespace, null is
			// returned.
			string[] tran_actions = input.Split(':');
			string val = tran_actions[0].Trim();
			if(val.Length > 0)
			{
				return val;
			}
		}
		return null;
	}

	public static bool IsValid(string input)
	{
		MatchCollection mcol = objRegEx.Matches(input);
		if(mcol.Count > 0 && mcol[0].Value == input)
		{
			return true;
		}
		return false;
	}
}
