using System;

namespace RenneVo.DMS.Service
{
    /// <summary>
    /// Key of the subscriber tables; two subscribers are equal when their SubID is.
    /// </summary>
    public class Subscriber
    {
        public Guid SubID { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as Subscriber;
            return other != null && other.SubID == SubID;
        }

        public override int GetHashCode()
        {
            return SubID.GetHashCode();
        }
    }
}
