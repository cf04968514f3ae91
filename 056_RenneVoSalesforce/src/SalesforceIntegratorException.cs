/*
 * Exception thrown by the integrator, carrying only a message.
 */
using System;

namespace RenneVo.Salesforce
{
    public class SalesforceIntegratorException : Exception
    {
        public SalesforceIntegratorException(string message) : base(message) { }
    }
}
