/*
 * Builds an identifying string from processor count, machine name, user domain and user name. It
 * also offers a numeric hash of that string.
 */
using System;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace RenneVo.Core
{
    public static class Fingerprint
    {
        public static string GeneratePlain()
        {
            return Environment.ProcessorCount + "/" +
                Environment.MachineName + "/" +
                Environment.UserDomainName + "/" +
                Environment.UserName;
        }

        public static string GenerateHash()
        {
            // The string hash has its sign dropped and is rendered as decimal text.
            return Math.Abs(GeneratePlain().GetHashCode()).ToString();
        }
    }
}
