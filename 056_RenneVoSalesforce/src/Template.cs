/*
 * Holds a type, a URL and an untyped data payload; SetUrl stores the new URL and returns it back
 * to the caller.
 */
using System;

namespace RenneVo.Salesforce
{
    public class Template
    {
        public string Type { get; set; }
        public string Url { get; set; }
        public Object Data { get; set; }
        public string SetUrl(string newUrl)
        {
            this.Url = newUrl;
            return newUrl;
        }
    }
}
