/*
 * Message-only exception that CustomClick overrides are documented to throw for their own
 * failures.
 */
using System;

namespace RenneVo.Scripting.Connectors
{
    public class CustomClickException : Exception
    {
        public CustomClickException(string message): base(message){}
    }
}
