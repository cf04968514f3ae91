/*
 * Plain data holders. SnaggleInfo groups a list of SnaggleOperation entries with a free-form Tag,
 * and each operation carries a caption, icon, value and tags, showing as its caption when
 * converted to a string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace RenneVo.Scripting.Actions
{
    public class SnaggleInfo
    {
        public SnaggleInfo()
        {
            Operations = new List<SnaggleOperation>();
        }

        public List<SnaggleOperation> Operations { get; set; }
        public object Tag { get; set; }
    }

    public class SnaggleOperation
    {
        public string Caption { get; set; }
        public Icon Icon { get; set; }
        public object Tag { get; set; }
        internal RenneVo.Core.Action Action { get; set; }
        public string Value { get; set; }
        public override string ToString()
        {
            return Caption;
        }
        public object IUO { get; set; }
    }
}
