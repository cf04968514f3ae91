using System;


namespace RenneVo.Core.MacroEditor
{
    /// <summary>
    /// How an argument is treated by the macro editor: absent, optional and off by default,
    /// optional and on by default, or required.
    /// </summary>
    public enum ArgStyles
    {
        ArgsNone,
        ArgsOptionalDefaultingOff,
        ArgsOptionalDefaultingOn,
        ArgsMandatory
    }

    /// <summary>
    /// This interface is used for some of the custom macro types for things like
    /// Regwins and NodeLinks so that they can provide a string of macro text that
    /// will programmatically retrieve the target objects.  For example the Regwin Macro
    /// type has an implementation that provides a macro string like:
    /// 
    ///     regwins().item("FriendlyNameofRegWin").setActive()
    /// </summary>
    public interface IMacroTypeEditable
    {
        /// <summary>
        /// Gets the macro text for a Friendly-Named Object.
        /// </summary>
        /// <param name="displayName"></param>
        /// <returns></returns>
        string GetMacroForDisplayName(string displayName);

        /// <summary>
        /// Gets the regwin itself, so that the caller can do things to it.
        /// </summary>
        /// <returns></returns>
        RegWin GetRegWin();

        /// <summary>
        /// Returns the NodeLink (for object linking, say Pasting or any user-directed operators).
        /// The operating here would be setting cursor position from the node in question.
        /// </summary>
        /// <returns></returns>
        NodeLink GetNodeLink();

        /// <summary>
        /// Returns the delegate that produces the text to paste for this object, if one is
        /// provided.
        /// </summary>
        PasteDataRetrieverDelegate GetPasteDataHandler();
    }

    /// <summary>
    /// Called at paste time to produce the text to insert.
    /// </summary>
    public delegate string PasteDataRetrieverDelegate();

}
