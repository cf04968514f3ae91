/*
 * Connector runtime whose Extract always returns "???" and whose Paste always throws.
 */
using System;
using RenneVo.Scripting.Connectors;

namespace RenneVo.Core
{
    public class ErrorScript : ConnectorRuntime
    {
        public override string Extract(ScreenLink screenLink)
        {
            return "???";
        }

        public override void Paste(ScreenLink screenLink, string data)
        {
            throw new Exception("???");
        }
    }
}
