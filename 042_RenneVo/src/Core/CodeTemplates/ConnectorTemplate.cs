using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RenneVo.Core;
using RenneVo.Scripting.Connectors;

namespace CONNECTOR_NAMESPACE
{
    public class CONNECTOR_NAME : ConnectorRuntime
    {
        // Shown beside the connector's ID in the Appspace Editor
        public override string GetDescription()
        {
            return "Reads and writes the accessible value of the screen element";
        }

        // Extract: returns the data of the screen element the snippet links to
        public override string Extract(ScreenLink screenLink)
        {
            return screenLink.Value;
        }

        // Paste: puts the data into the screen element the snippet links to
        public override void Paste(ScreenLink screenLink, string data)
        {
            screenLink.Value = data;
        }
    }
}
