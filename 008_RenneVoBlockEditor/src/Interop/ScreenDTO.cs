/*
 * Describes one screen, with its anchors and elements and its title and process-name matching text
 * in stored and unescaped form.
 */
using RenneVo.Core;
using System.Collections.Generic;

namespace RenneVo.BlockEditor.Interop
{
    public class ScreenDTO
    {
        /// <summary>
        /// The three lists start empty, so callers such as AppspaceDTO can Add to them directly;
        /// IsHidden keeps its default of false unless set.
        /// </summary>
        public ScreenDTO()
        {
            ImageAnchors = new List<ImageAnchorDTO>();
            AdvancedAnchors = new List<AdvancedAnchorDTO>();
            Elements = new List<ElementDTO>();
        }

        public List<ImageAnchorDTO> ImageAnchors { get; set; }
        public List<AdvancedAnchorDTO> AdvancedAnchors { get; set; }
        public List<ElementDTO> Elements { get; set; }

        public string ID { get; set; }
        public string TitleBarText { get; set; }
        public string ProcessName { get; set; }
        public string TitleBarTextEscaped { get; set; }
        public string ProcessNameEscaped { get; set; }
        public bool IsHidden { get; set; }
    }
}
