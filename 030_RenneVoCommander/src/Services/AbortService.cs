/*
 * Exposes a single shared WCF service instance whose RequestAbort asks ActionEngine to abort
 * remotely and always returns 0.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ServiceModel;
using System.Xml.Schema;
using RenneVo.Logging;
using RenneVo.Core;

namespace RenneVo.Commander.Services
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class AbortService : IAbortService
    {
        public int RequestAbort()
        {
            ActionEngine.RemoteAbort();
            return 0;
        }

    }
}
