/*
 * Typed property bag made of six separate string-keyed maps. Booleans and integers are held as
 * native values, while decimals, strings, date-times and blobs are all held as strings. Each map
 * is null until assigned, and the same key may occur in more than one map.
 */
namespace EVVIVO.OpenAPI.SDK
{
    using System = global::System;

    public class KLOpenAPI_GuidPropertyBagDTO
    {
        public System.Collections.Generic.Dictionary<string, bool> Booleans { get; set; }

        public System.Collections.Generic.Dictionary<string, int> Integers { get; set; }

        public System.Collections.Generic.Dictionary<string, string> Decimals { get; set; }

        public System.Collections.Generic.Dictionary<string, string> Strings { get; set; }

        public System.Collections.Generic.Dictionary<string, string> DateTimes { get; set; }

        public System.Collections.Generic.Dictionary<string, string> Blobs { get; set; }
    }
}
