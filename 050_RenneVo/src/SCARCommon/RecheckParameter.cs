using System;

namespace RenneVo.SCARCommon
{
    /// <summary>
    /// One recheck pass after recognition: Type says what Value (and ExtraValue) mean.
    /// </summary>
    [Serializable()]
    public class RecheckParameter
    {
        public RecheckType Type { get; set; }

        public string Value { get; set; }

        public string ExtraValue { get; set; }
    }
}
