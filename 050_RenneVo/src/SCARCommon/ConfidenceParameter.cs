/*
 * Extends the recheck parameter type with one string replacement value, marked serializable.
 */
using System;


namespace RenneVo.SCARCommon
{
    [Serializable()]
    public class ConfidenceParameter : RecheckParameter
    {
        public string Replacement {get; set;}
    }
}
