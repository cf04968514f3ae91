/*
 * Holds one static, settable store that is shared process-wide and stays null until assigned.
 */
using EVVIVO.Persistence.Contracts;

namespace Kl.Persistence.Contracts
{
   public static class PersistenceSession{
       public static ISerializedObjectStore Session { get; set; }
    }
}
