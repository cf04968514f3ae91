/*
 * Represents a named, typed token built from a reflected property or from a name with an optional
 * type. Setting Name also fills in the id while none is set, so _Id and _IdSanitised fall back to
 * the name. When Utils.Naming.HasNamespace accepts the name, each constructor splits it on "__"
 * into Namespace and Namespacefied. Otherwise Namespacefied keeps the whole name.
 */
using System;
using RenneVo.Salesforce.SFDC;

namespace RenneVo.Salesforce
{
    partial class Token
    {
        string id;
        /// <summary>
        /// Every token has an id field and this is used by UI users to pick up a token they have entered into a broader index
        /// </summary>
        public string _Id
        {
            // A null, empty or whitespace id makes the getter return the name, even after _Id was
            // set to blank.
            get { return (string.IsNullOrWhiteSpace(this.id))?this.name:this.id; }
            set { this.id = value; }
        }
        /// <summary>
        /// Returns the id if present, else it will return the sanitised name (i.e. any invalid characters removed, nd invalid starter characters)
        /// </summary>
        public string _IdSanitised
        {
            get { return (string.IsNullOrWhiteSpace(this.id))? this.GetSanitisedName():Utils.Naming.TokenId(this.id); }
        }
        public sObject _Object { get; set; }

        public string Type {get;set;}
        public string Kind { get; set; }
        public string Name {
            get { return this.name; }
            set {
                this.name = value;
                // Only the first non-blank name becomes the id; a later rename keeps the old id.
                // For example, Name = "A" then Name = "B" leaves id as "A".
                if (string.IsNullOrWhiteSpace(this.id)) this.id = value;

            }
        }
        public string Description { get; set; }
        public string Value { get; set; }        

        public string Url { get; set; }
        public string Namespace { get; set; }
        public string Namespacefied { get; set; }
        

        public Token(System.Reflection.PropertyInfo prop)
        {
            this.Name = prop.Name;
            if (Utils.Naming.HasNamespace(this.Name))
            {
                // Only the first two segments are kept. For example, "ns__Field__c" splits into
                // "ns", "Field" and "c", giving Namespace "ns" and Namespacefied "Field" and
                // dropping "c".
                string[] p = this.Name.Split(new string[] { "__" }, StringSplitOptions.None);
                this.Namespace = p[0];
                this.Namespacefied = p[1];
            }
            else this.Namespacefied = this.name;

            this.Type = prop.PropertyType.Name;
            this.Kind = prop.GetType().Name;
            this.Value = "";
        }
        public Token(string name, string type)
        {
            this.Type = type;
            this.Name = name;
            if (Utils.Naming.HasNamespace(this.Name))
            {
                string[] p = this.Name.Split(new string[] { "__" }, StringSplitOptions.None);
                this.Namespace = p[0];
                this.Namespacefied = p[1];
            }
            else this.Namespacefied = this.name;
        }
        public Token(string name)
        {
            this.Name = name;
            if (Utils.Naming.HasNamespace(this.Name))
            {
                string[] p = this.Name.Split(new string[] { "__" }, StringSplitOptions.None);
                this.Namespace = p[0];
                this.Namespacefied = p[1];
            }
            else this.Namespacefied = this.name;
        }
        private string name;
    }
}
