using System;
using RenneVo.Core;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
    /// <summary>
    /// Member order fixes the underlying values, so inserting one renumbers those after it.
    /// </summary>
    public enum AddressComponents
    {
        Line1,
        Line2,
        City,
        State,
        Zip,
        Country,
    }

    public interface ICWizManager
    {
        NodeLink NodeLink { get; set; }
        string[] ComplexSnippetKeys { get; set; }
        bool IsComplex { get; }
        RegWin RegWin { get; set; }
        ExtractStrategy ExtractStrategy { get; set; }
        Process ExtractProcess { get; set; }
        PasteStrategy PasteStrategy { get; set; }
        Process PasteProcess { get; set; }
        MacroStrategy MacroStrategy { get; set; }
        IdentityCWizItem Identity { get; set; }

        /// <summary>
        /// SelectedItems, IsComplex and the Step members are get-only here, so callers cannot
        /// assign them through this interface.
        /// </summary>
        CWizItem[] SelectedItems { get; }

        Type[] GetAllItemTypes();

        int StepExtractStrategy { get; }
        int StepExtractProcess { get; }
        int StepPasteProcess{ get; }
        int StepPasteStrategy { get; }
        int StepMacroStrategy { get; }
        int StepIdentity { get; }
        int StepLast{ get; }
        int StepFirst{ get; }
    }

    /// <summary>
    /// Marks a process offered in the extract step's list.
    /// </summary>
    public interface IProcessExtract
    {
    }

    /// <summary>
    /// Marks a process offered in the paste step's list.
    /// </summary>
    public interface IProcessPaste
    {
    }

    /// <summary>
    /// Marks the "none" choice of a step, which adds no code.
    /// </summary>
    public interface ICWizItemNone
    {
    }
}
