/*
 * Flattens an Appspace into a list of ScreenDTO and a list of ConnectorDTO, copying selected
 * fields from each registered window and each connector.
 */
using RenneVo.Core;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RenneVo.BlockEditor.Interop
{
    public class AppspaceDTO
    {
        public List<ScreenDTO> Screens { get; set; }
        public List<ConnectorDTO> Connectors { get; set; }
        /// <summary>
        /// Fills both lists in one pass over appspace.RegWins and then appspace.Connectors. A
        /// screen is added only after its anchors and elements are filled.
        /// </summary>
        public AppspaceDTO(Appspace appspace)
        {
            Screens = new List<ScreenDTO>();
            Connectors = new List<ConnectorDTO>();

            var regwins = appspace.RegWins;
            foreach (RegWin item in regwins)
            {
                var screen = new ScreenDTO();
                screen.ID = item.ID;
                screen.TitleBarText = item.TitleBarText;
                screen.ProcessName = item.ProcessName;

                // Stored values are regex-escaped, and these properties receive the Regex.Unescape
                // result, so a stored a\.b becomes a.b here; a malformed escape sequence makes
                // Regex.Unescape throw.
                screen.TitleBarTextEscaped = Regex.Unescape(item.TitleBarText);
                screen.ProcessNameEscaped = Regex.Unescape(item.ProcessName);

                foreach (Marker marker in item.Markers)
                {
                    // A marker becomes an image anchor only when FindIts holds an entry under the
                    // same ID; all other markers are dropped, and Image is left null.
                    if (item.FindIts.GetByKey(marker.ID) != null)
                    {
                        var anchor = new ImageAnchorDTO()
                        {
                            ID = marker.ID,
                            Role = marker.RoleForDisplay,
                            Image = null
                        };
                        screen.ImageAnchors.Add(anchor);
                    }
                }

                foreach (Snippet snippet in item.Snippets)
                {
                    // Every snippet becomes an element, with no filter applied.
                    var element = new ElementDTO()
                    {
                        ID = snippet.ID,
                        ConnectorID = snippet.ConnectorID,
                        Role = snippet.RoleForDisplay,
                        Path = snippet.Path
                    };
                    screen.Elements.Add(element);
                }
                Screens.Add(screen);
            }

            foreach (Connector item in appspace.Connectors)
            {
                // Only the connector's ID is carried over.
                var connector = new ConnectorDTO()
                {
                   ID = item.ID

                };
                Connectors.Add(connector);
            }
        }
    }
}
