using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using LorveNor.UI.Input;

namespace RenneVo.Core
{
    /// <summary>
    /// Runs a macro (the macro editor's language: "{Ctrl+Home}{{text}}{MouseMoveScreenLink:5,5}{MouseLeft}") on a
    /// registered window. Keys, text blocks, mouse buttons and pauses are the input library's commands
    /// (LorveNor.UI.Input); the commands that need the window and its elements are handled here: AutoPause,
    /// PreprocessIgnore, MouseMoveScreenLink, MouseMoveOffset, MouseMoveRegWin, MouseMoveDesktop, SendTextAPI and
    /// SelectText.
    /// </summary>
    public class MacroEngine : MtMacro
    {
        private static int _executing;

        private RegWin _regWin;
        private NodeLink _nodeLink;
        private int _autoPauseMS;

        /// <summary>
        /// True while any macro runs (input hooks let the macro's own keys through).
        /// </summary>
        public static bool IsExecuting
        {
            get { return _executing > 0; }
        }

        /// <summary>
        /// Why the last Execute failed.
        /// </summary>
        public string LastMacroError { get; private set; }

        /// <summary>
        /// Brings the window to the front and runs the macro; throws when it fails.
        /// </summary>
        public bool Execute(string macro, RegWin regWin, NodeLink nodeLink)
        {
            return Execute(macro, regWin, nodeLink, true, false);
        }

        /// <summary>
        /// Runs the macro on the window, nodeLink being the element "this" (the target screen link). With
        /// reportErrors, a failure is returned as false with the reason in LastMacroError instead of thrown.
        /// </summary>
        public bool Execute(string macro, RegWin regWin, NodeLink nodeLink, bool bringToFront, bool reportErrors)
        {
            _regWin = regWin;
            _nodeLink = nodeLink;
            _autoPauseMS = 0;
            LastMacroError = null;
            Interlocked.Increment(ref _executing);
            try
            {
                if (bringToFront && regWin != null)
                    regWin.BringToFront();
                foreach (MtMacroToken token in MtMacroTokenizer.Tokenize(macro ?? ""))
                {
                    if (!token.IsCommand || !ExecuteWindowCommand(token.OriginalText))
                    {
                        MtInputCmd command = MtInputCmdMgr.ParseToken(token);
                        if (command is MtUnknownCmd)
                            throw new Exception("Unknown macro command: " + token.OriginalText);
                        command.Execute(this);
                    }
                    Pause(_autoPauseMS);
                }
                return true;
            }
            catch (Exception e)
            {
                LastMacroError = e.Message;
                if (!reportErrors)
                    throw;
                return false;
            }
            finally
            {
                Interlocked.Decrement(ref _executing);
            }
        }

        /// <summary>
        /// Runs the command if it is one of the window commands; false leaves it to the input library.
        /// </summary>
        private bool ExecuteWindowCommand(string text)
        {
            int colon = text.IndexOf(':');
            string name = (colon < 0 ? text : text.Substring(0, colon)).Trim();
            string argText = colon < 0 ? "" : text.Substring(colon + 1);
            string[] args = argText.Length == 0 ? new string[0] : argText.Split(',');

            switch (name.ToLowerInvariant())
            {
                case "autopause":
                    _autoPauseMS = Math.Max(0, ToInt(args, 0));
                    return true;
                case "preprocessignore":
                    return true;
                case "mousemovescreenlink":
                    {
                        NodeLink target = args.Length > 2 ? GetTargetNodeLink(args[2].Trim()) : _nodeLink;
                        if (target == null)
                            throw new Exception("MouseMoveScreenLink: no target element");
                        Rectangle location = target.Location;
                        Cursor.Position = args.Length >= 2
                            ? new Point(location.X + ToInt(args, 0), location.Y + ToInt(args, 1))
                            : new Point(location.X + location.Width / 2, location.Y + location.Height / 2);
                        return true;
                    }
                case "mousemoveoffset":
                    Cursor.Position = new Point(Cursor.Position.X + ToInt(args, 0), Cursor.Position.Y + ToInt(args, 1));
                    return true;
                case "mousemoveregwin":
                    {
                        if (_regWin == null || _regWin.Window == null)
                            throw new Exception("MouseMoveRegWin: the window is not available");
                        Rectangle bounds = _regWin.Window.GetWindowRectangle();
                        Cursor.Position = new Point(bounds.X + ToInt(args, 0), bounds.Y + ToInt(args, 1));
                        return true;
                    }
                case "mousemovedesktop":
                    Cursor.Position = new Point(ToInt(args, 0), ToInt(args, 1));
                    return true;
                case "sendtextapi":
                    {
                        // The target, when given, is the part after the last comma; the text may hold commas.
                        string targetText = argText;
                        NodeLink target = _nodeLink;
                        int comma = argText.LastIndexOf(',');
                        if (comma >= 0)
                        {
                            NodeLink named = GetTargetNodeLink(argText.Substring(comma + 1).Trim());
                            if (named != null)
                            {
                                target = named;
                                targetText = argText.Substring(0, comma);
                            }
                        }
                        if (target == null)
                            throw new Exception("SendTextAPI: no target element");
                        RxInput.SendKeys(target.WindowHandle, targetText);
                        return true;
                    }
                case "selecttext":
                    {
                        NodeLink target = args.Length > 0 ? GetTargetNodeLink(args[0].Trim()) : _nodeLink;
                        if (target == null)
                            throw new Exception("SelectText: no target element");
                        RxInput.SelectAll(target.WindowHandle);
                        return true;
                    }
                default:
                    return false;
            }
        }

        /// <summary>
        /// "this" is the macro's own element; otherwise the ID of a snippet or ClickIt of the window. Null when unknown.
        /// </summary>
        private NodeLink GetTargetNodeLink(string id)
        {
            if (string.Equals(id, "this", StringComparison.OrdinalIgnoreCase))
                return _nodeLink;
            if (_regWin == null)
                return null;
            if (_regWin.Snippets.ContainsKey(id))
                return _regWin.GetNodeLink(_regWin.Snippets[id].Path, null, true, null, false);
            if (_regWin.ClickIts.ContainsKey(id))
                return _regWin.ClickIts[id].GetNodeLink();
            return null;
        }

        private static int ToInt(string[] args, int index)
        {
            int value;
            return index < args.Length && int.TryParse(args[index].Trim(), out value) ? value : 0;
        }
    }
}
