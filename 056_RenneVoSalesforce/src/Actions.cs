/*
 * Builds a Token from a type and a name, handing them to Token's (name, type) constructor in that
 * order.
 */
using System;

namespace RenneVo.Salesforce
{
    class Actions
    {
        public static Token getModel(string Type, string name)
        {
            Token tok = new Token(name, Type);
            return tok;
        }
    }
}
