using System;
using RenneVo.Core;
using RenneVo.Core.Scripting;

namespace RenneVo.ScriptEditor
{
    /// <summary>The part of the control that works on RenneVo.Core's scripts (connectors and actions).</summary>
    public partial class ScriptEditorControl
    {
        private Script _script;

        /// <summary>
        /// Shows the script's code; a script without code starts from its first creation template. Leaves IsModified
        /// as it is: the host resets it when it loads a document. The same script shown again (its code changed by
        /// the host) is modified when its code differs from the one it was loaded or last saved with.
        /// </summary>
        public void SetScript(Script script)
        {
            string loadedCode = script != null && script == _script ? _loadedCode : null;
            _script = script;
            ScriptCodeTemplate[] templates = script != null && string.IsNullOrEmpty(script.Code) ? script.GetCreationTemplates() : null;
            if (templates != null && templates.Length > 0 && templates[0].CodeText != null)
            {
                InsertTemplate(templates[0]);
                return;
            }
            ShowCode(script?.Code);
            if (loadedCode != null && loadedCode != _loadedCode)
            {
                _loadedCode = loadedCode;
                IsModified = true;
            }
            _isValid = script != null && script.IsValid;
            UpdateButtons();
        }

        partial void StoreCode(string code)
        {
            if (_script != null) _script.Code = code;
        }

        partial void CompileScript()
        {
            if (_script == null) return;
            ScriptError[] errors;
            bool isValid = _script.Compile(out errors);
            listErrors.Items.Clear();
            foreach (ScriptError error in errors ?? new ScriptError[0])
                AddError(error.ErrorNumber, error.ErrorText, error.Line, error.Column, error.IsWarning);
            lblStatus.Text = isValid ? "Compiled" : listErrors.Items.Count + " error(s)";
            _isValid = isValid;
            UpdateButtons();
            CompileComplete?.Invoke(this, EventArgs.Empty);
        }
    }
}
