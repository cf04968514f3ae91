/*
 * An attribute whose only data is a settable ScreenLink.
 */
using System;
using RenneVo.Scripting.Connectors;

namespace RenneVo.Scripting.Actions
{
    public class SCAREditorAttribute : Attribute
    {
        public ScreenLink ScreenLink { get; set; }
    }
}
