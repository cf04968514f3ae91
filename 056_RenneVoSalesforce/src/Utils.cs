using System.Linq;

namespace RenneVo.Salesforce.Utils
{
    /// <summary>
    /// Name rules for tokens built from field names such as RenneVo__Type__c.
    /// </summary>
    static class Naming
    {
        /// <summary>
        /// A namespaced name has a prefix before its own name and suffix: Ns__Name__c.
        /// </summary>
        public static bool HasNamespace(string name)
        {
            return name != null && name.Split(new string[] { "__" }, System.StringSplitOptions.None).Length > 2;
        }

        /// <summary>
        /// Keeps letters, digits and underscores, then drops leading characters that are not letters.
        /// </summary>
        public static string TokenId(string id)
        {
            string kept = new string((id ?? "").Where(c => char.IsLetterOrDigit(c) || c == '_').ToArray());
            return new string(kept.SkipWhile(c => !char.IsLetter(c)).ToArray());
        }
    }
}

namespace RenneVo.Salesforce
{
    partial class Token
    {
        string GetSanitisedName()
        {
            return Utils.Naming.TokenId(this.name);
        }
    }
}
