using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.ScriptEditor
{
    /// <summary>
    /// A button that an editor adds to the script editor's toolbar: its image, its tool tip and what a click does.
    /// The subclass says when it is enabled.
    /// </summary>
    public abstract class EditorButton : ToolStripButton
    {
        protected EditorButton(Image image, string toolTip, EventHandler onClick) : base(toolTip, image, onClick)
        {
            ToolTipText = toolTip;
            DisplayStyle = image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.Image;
        }

        /// <summary>Whether the button is enabled, given whether the script compiled without errors.</summary>
        internal abstract bool IsEnabledFor(bool scriptIsValid);
    }

    /// <summary>A button enabled whatever the state of the script.</summary>
    public class EditorButtonEnabledAlways : EditorButton
    {
        public EditorButtonEnabledAlways(Image image, string toolTip, EventHandler onClick) : base(image, toolTip, onClick) { }

        internal override bool IsEnabledFor(bool scriptIsValid) { return true; }
    }

    /// <summary>A button enabled only while the script, as last compiled and not edited since, is valid.</summary>
    public class EditorButtonEnabledWhenValid : EditorButton
    {
        public EditorButtonEnabledWhenValid(Image image, string toolTip, EventHandler onClick) : base(image, toolTip, onClick) { }

        internal override bool IsEnabledFor(bool scriptIsValid) { return scriptIsValid; }
    }
}
