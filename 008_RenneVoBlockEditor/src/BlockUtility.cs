/*
 * Turns an array of block configuration parameters into a comma-separated list of C# argument
 * expressions, choosing the literal form from each parameter's type. String-like values become
 * verbatim string literals, booleans and numbers become bare literals, and list or mapping types
 * become collection initializers. Every string literal passes through
 * EscapeForVerbatimStringLiteral for its quote escaping.
 */
using RenneVo.Core;
using System;
using System.Collections.Generic;

namespace RenneVo.BlockEditor
{
    public static class BlockUtility
    {
        /// <summary>
        /// Each handled parameter appends its expression plus a comma, and the last comma is cut at
        /// the end. For example, a TEXT value Hi followed by a NUMBER value 2 yields @"Hi",2.
        /// Parameters of any other type add nothing.
        /// </summary>
        public static string BuildParameterString(BlockConfigParam[] configParams)
        {
            string paramString = "";
            foreach (var p in configParams)
            {
                if (p.Type == BlockConfigType.TEXT || p.Type == BlockConfigType.USERSECUREVALUE || p.Type == BlockConfigType.SCREEN || p.Type == BlockConfigType.VARIABLEBUCKET || p.Type == BlockConfigType.ELEMENT || p.Type == BlockConfigType.VARIABLEKEY)
                {
                    var val = EscapeForVerbatimStringLiteral(p.Value);
                    paramString += string.Format("@\"{0}\"",val);
                    paramString += ",";
                }
                else if (p.Type == BlockConfigType.BOOLEAN)
                {
                    bool b = false;
                    // A value that does not parse, including null, leaves b false. ToLower turns
                    // True into the C# keyword true.
                    bool.TryParse(p.Value, out b);
                    paramString += string.Format("{0}", b.ToString().ToLower());
                    paramString += ",";
                }
                else if (p.Type == BlockConfigType.NUMBER)
                {
                    // Invariant culture keeps the decimal point a period in both parsing and
                    // output. A non-numeric value throws FormatException here.
                    decimal d = decimal.Parse(p.Value, System.Globalization.CultureInfo.InvariantCulture);
                    paramString += string.Format("{0}", d.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    paramString += ",";
                }
                else if (p.Type == BlockConfigType.LIST || p.Type == BlockConfigType.MULTIPLEELEMENTS || p.Type == BlockConfigType.MULTIPLESCREENS || p.Type == BlockConfigType.MULTIPLEVARIABLEKEYS)
                {
                    paramString += "new List<string>{ ";
                    foreach(var ar in p.ArrayValue)
                    {
                        var val = EscapeForVerbatimStringLiteral(ar);
                        paramString += string.Format("@\"{0}\"", val);
                        paramString += ",";
                    }
                    // Drops the comma after the last item. With no items it drops the trailing
                    // space instead, giving new List<string>{}.
                    paramString = paramString.Substring(0, paramString.Length - 1);
                    paramString += "},";
                }
                else if (p.Type == BlockConfigType.VARIABLETOELEMENTMAPPING)
                {
                    paramString += "new List<KeyValuePair<string,string>>{ ";
                    foreach(var map in p.MappingValues)
                    {
                        paramString += "new KeyValuePair<string,string>(";
                        
                        var mapName = EscapeForVerbatimStringLiteral(map.Name);
                        var mapValue = EscapeForVerbatimStringLiteral(map.Value);
                        
                        paramString += string.Format("@\"{0}\", @\"{1}\"", mapName, mapValue);
                        paramString += "),";
                    }
                    // Same trimming as for lists: with no mappings the result is new
                    // List<KeyValuePair<string,string>>{}.
                    paramString = paramString.Substring(0, paramString.Length - 1);
                    paramString += "},";
                }
            }
            // This needs at least one handled parameter: on an empty string, Substring with length
            // -1 throws ArgumentOutOfRangeException.
            paramString = paramString.Substring(0, paramString.Length - 1);
            return paramString;
        }

        public static string EscapeForVerbatimStringLiteral(string rawString)
        {
            // Null is treated as empty, so a missing value is emitted as @"" rather than failing
            // in Replace. Backslashes need no escaping in a verbatim literal, so quotes are the
            // only characters changed.
            rawString = string.IsNullOrEmpty(rawString) ? string.Empty : rawString;
            //In a verbatim literal, to escape any double quotes, just double them."" Put another way, "" is an escape sequence that evaluates to a single double quote.
            return rawString.Replace("\"", "\"\"");
        }
    }
}
