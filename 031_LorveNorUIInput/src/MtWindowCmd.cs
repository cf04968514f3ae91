/*
 * Macro command that acts on a top-level window: it can activate, bring to front, close, maximize,
 * minimize, move, resize, restore, send to back or retitle it. Parse builds a command from a macro
 * token, and GetText turns a command back into text through the current MtInputText.
 * ExecuteDerived applies the command to the active window or, for Activate, to a window found by
 * title. The static GetText and InsertCmd helpers reuse one shared instance to produce command
 * text and place it in a TextBox.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorveNor.UI.Input {
  public class MtWindowCmd : MtInputCmd {
    private int                    m_X;
    private int                    m_Y;
    private MtWindowCommands       m_Command;
    /// <summary>
    /// Shared instance for the static GetText overloads. Each call sets only Command and its own
    /// arguments, so an X, Y or Title left by an earlier call stays in it.
    /// </summary>
    private static MtWindowCmd     s_Cmd;
    private string                 m_Title;
    /// <summary>
    /// Fixed identifier reported by Type.
    /// </summary>
    private Guid s_Type = new Guid("89d058a7-2094-4028-a636-fe712fee6a14");

    public MtWindowCmd()
      : base() {
    }


    public MtWindowCmd(MtWindowCommands winCmd)
      : base() {
      m_Command = winCmd;
    }


    public int X {
      get { return m_X; }
      set { m_X = value; }
    }


    public int Y {
      get { return m_Y; }
      set { m_Y = value; }
    }


    public MtWindowCommands Command {
      get { return m_Command; }
      set { m_Command = value; }
    }


    /// <summary>
    /// Every command starts from the active window, so nothing happens when there is none, not even
    /// for Activate with a title.
    /// </summary>
    protected override void ExecuteDerived(MtMacro macro) {
      MtWindow win;

      win = MtWindow.ActiveWindow;
      if (win == null) {
        return;
      }

      switch (m_Command) {
        case MtWindowCommands.Activate:
          MtWindow[] wins;
          string title;

          wins = null;
          title = this.Title;
          // Only a non-empty title starts a search among windows matching the title with the
          // Visible and Normal styles. The first match replaces the active window; with no match,
          // the active window itself is brought forward.
          if (title != null && title.Length > 0) {
            wins = MtWindow.GetWindows(title, true, true, MtWindowStyles.Visible | MtWindowStyles.Normal);
            if (wins != null && wins.Length > 0) {
              win = wins[0];
            }
          }

          win.BringToFront();
          win.Activate();

          // Inside a macro, asks the macro to pause WindowPauseMS after activating; the other
          // commands add no pause.
          if (macro != null) {
            macro.Pause(MtMacro.WindowPauseMS);
          }
          break;

        case MtWindowCommands.BringToFront:
          win.BringToFront();
          break;

        case MtWindowCommands.Close:
          win.Close();
          break;

        case MtWindowCommands.Maximize:
          win.Maximize();
          break;

        case MtWindowCommands.Minimize:
          win.Minimize();
          break;

        case MtWindowCommands.Move:
          // Coordinates are used as given, with no range check, so negative values are passed on.
          win.Location = new Point(X, Y);
          break;

        case MtWindowCommands.Resize:
          int x;
          int y;

          x = this.X;
          y = this.Y;

          // Each non-positive size falls back to 100: X = 0 and Y = 300 give a 100 by 300 window.
          if (x <= 0) {
            x = 100;
          }

          if (y <= 0) {
            y = 100;
          }

          win.Size = new Size(x, y);
          break;

        case MtWindowCommands.Restore:
          win.Restore();
          break;

        case MtWindowCommands.SendToBack:
          win.SendToBack();
          break;

        case MtWindowCommands.Title:
          // Title can be empty or not, so no test for Title length
          win.Text = this.Title;
          break;
      }
    }


    /// <summary>
    /// Inserts the command text without passing any selection range.
    /// </summary>
    public static void InsertCmd(MtWindowCommands windowCmd, TextBox textBox) {
      if (textBox != null) {
        InsertCmdText(GetText(windowCmd, MtInputTextTypes.Command), textBox);
      }
    }


    public static void InsertCmd(MtWindowCommands windowCmd, int xValue, int yValue, TextBox textBox) {
      string cmd;
      MtInputText input;
      string cmdArgBegin;
      string cmdEnd;
      int beginIndex;
      int endIndex;
      int selStart;
      int selLength;

      if (textBox != null) {
        cmd = GetText(windowCmd, xValue, yValue, MtInputTextTypes.Command);
        input = MtInputText.Current;
        cmdArgBegin = input.CommandArgumentBegin;
        cmdEnd = input.CommandEnd;
        beginIndex = cmd.IndexOf(cmdArgBegin);
        endIndex = cmd.LastIndexOf(cmdEnd);
        selStart = -1;
        selLength = 0;
        // The selection starts after the first argument-begin marker and ends before the last
        // command-end marker. With a one-character begin marker at index 5 and the end marker at
        // index 11, selStart is 6 and selLength is 5. If either marker is missing, -1 and 0 are
        // passed.
        if (beginIndex >= 0 && endIndex >= 0) {
          selStart = beginIndex + cmdArgBegin.Length;
          selLength = endIndex - selStart;
        }
        InsertCmdText(cmd, textBox, selStart, selLength);
      }
    }


    /// <summary>
    /// Same selection logic as the X/Y overload, applied to a command that carries a window title.
    /// </summary>
    public static void InsertCmd(MtWindowCommands windowCmd, string windowTitle, TextBox textBox) {
      string cmd;
      MtInputText input;
      string cmdArgBegin;
      string cmdEnd;
      int beginIndex;
      int endIndex;
      int selStart;
      int selLength;

      if (textBox != null) {
        cmd = GetText(windowCmd, windowTitle, MtInputTextTypes.Command);
        input = MtInputText.Current;
        cmdArgBegin = input.CommandArgumentBegin;
        cmdEnd = input.CommandEnd;
        beginIndex = cmd.IndexOf(cmdArgBegin);
        endIndex = cmd.LastIndexOf(cmdEnd);
        selStart = -1;
        selLength = 0;
        if (beginIndex >= 0 && endIndex >= 0) {
          selStart = beginIndex + cmdArgBegin.Length;
          selLength = endIndex - selStart;
        }
        InsertCmdText(cmd, textBox, selStart, selLength);
      }
    }


    /// <summary>
    /// Returns null for a missing or non-command token, or when the name matches none of the ten
    /// window commands.
    /// </summary>
    public override MtInputCmd Parse(MtMacroToken macroToken) {
      MtInputCmd cmd;
      string txt;
      MtWindowCommands winCmd;
      MtWindowCmd winCommandCmd;

      cmd = null;

      if (macroToken != null && macroToken.IsCommand) {
        txt = macroToken.Command;
        winCmd = MtWindowCommands.None;
        // Names are compared case-insensitively against the command texts of the current
        // MtInputText, and the first match wins.
        if (string.Compare(txt, MtInputText.Current.GetText(MtInputTextEntries.WindowActivate, MtInputTextTypes.Command), true) == 0) {
          winCmd = MtWindowCommands.Activate;
        }
        else if (string.Compare(txt, MtInputText.Current.GetText(MtInputTextEntries.WindowBringToFront, MtInputTextTypes.Command), true) == 0) {
          winCmd = MtWindowCommands.BringToFront;
        }
        else if (string.Compare(txt, MtInputText.Current.GetText(MtInputTextEntries.WindowClose, MtInputTextTypes.Command), true) == 0) {
          winCmd = MtWindowCommands.Close;
        }
        else if (string.Compare(txt, MtInputText.Current.GetText(MtInputTextEntries.WindowMaximize, MtInputTextTypes.Command), true) == 0) {
          winCmd = MtWindowCommands.Maximize;
        }
        else if (string.Compare(txt, MtInputText.Current.GetText(MtInputTextEntries.WindowMinimize, MtInputTextTypes.Command), true) == 0) {
          winCmd = MtWindowCommands.Minimize;
        }
        else if (string.Compare(txt, MtInputText.Current.GetText(MtInputTextEntries.WindowMove, MtInputTextTypes.Command), true) == 0) {
          winCmd = MtWindowCommands.Move;
        }
        else if (string.Compare(txt, MtInputText.Current.GetText(MtInputTextEntries.WindowResize, MtInputTextTypes.Command), true) == 0) {
          winCmd = MtWindowCommands.Resize;
        }
        else if (string.Compare(txt, MtInputText.Current.GetText(MtInputTextEntries.WindowRestore, MtInputTextTypes.Command), true) == 0) {
          winCmd = MtWindowCommands.Restore;
        }
        else if (string.Compare(txt, MtInputText.Current.GetText(MtInputTextEntries.WindowSendToBack, MtInputTextTypes.Command), true) == 0) {
          winCmd = MtWindowCommands.SendToBack;
        }
        else if (string.Compare(txt, MtInputText.Current.GetText(MtInputTextEntries.WindowTitle, MtInputTextTypes.Command), true) == 0) {
          winCmd = MtWindowCommands.Title;
        }
        if (winCmd != MtWindowCommands.None) {
          winCommandCmd = new MtWindowCmd(winCmd);
          cmd = winCommandCmd;

          // Activate and Title read a title from Argument1; Move and Resize read two integers
          // through TextToInt; the other commands take no arguments.
          switch (winCmd) {
            case MtWindowCommands.Activate:
              winCommandCmd.Title = macroToken.Argument1;
              break;
            case MtWindowCommands.Move:
              winCommandCmd.X = MtInputUtils.TextToInt(macroToken.Argument1);
              winCommandCmd.Y = MtInputUtils.TextToInt(macroToken.Argument2);
              break;
            case MtWindowCommands.Resize:
              winCommandCmd.X = MtInputUtils.TextToInt(macroToken.Argument1);
              winCommandCmd.Y = MtInputUtils.TextToInt(macroToken.Argument2);
              break;
            case MtWindowCommands.Title:
              // Arg 1 can be empty so no Arg length test
              winCommandCmd.Title = macroToken.Argument1;
              break;
          }  // switch
        }  // if
      }  // if

      return cmd;
    }


    /// <summary>
    /// Builds CommandBegin, then the command name, an optional argument section and CommandEnd,
    /// each taken from the current MtInputText for the requested text type. The argument section
    /// has no closing marker of its own; CommandEnd closes it, which is why InsertCmd selects up to
    /// the last CommandEnd.
    /// </summary>
    public override string GetText(MtInputTextTypes textType) {
      MtInputText input;
      MtInputTextEntries cmdEntry;
      bool argNeedsDelim;
      string arg1;
      string arg2;
      string args;

      input = MtInputText.Current;
      cmdEntry = MtInputTextEntries.Empty;
      argNeedsDelim = false;
      arg1 = null;
      arg2 = null;

      switch (this.Command) {
        case MtWindowCommands.Activate:
          cmdEntry = MtInputTextEntries.WindowActivate;
          arg1 = this.Title;
          argNeedsDelim = true;
          break;
        case MtWindowCommands.BringToFront:
          cmdEntry = MtInputTextEntries.WindowBringToFront;
          break;
        case MtWindowCommands.Close:
          cmdEntry = MtInputTextEntries.WindowClose;
          break;
        case MtWindowCommands.Maximize:
          cmdEntry = MtInputTextEntries.WindowMaximize;
          break;
        case MtWindowCommands.Minimize:
          cmdEntry = MtInputTextEntries.WindowMinimize;
          break;
        case MtWindowCommands.Move:
          cmdEntry = MtInputTextEntries.WindowMove;
          arg1 = X.ToString();
          arg2 = Y.ToString();
          break;
        // None maps to the Empty entry and takes no arguments.
        case MtWindowCommands.None:
          cmdEntry = MtInputTextEntries.Empty;
          break;
        case MtWindowCommands.Resize:
          cmdEntry = MtInputTextEntries.WindowResize;
          arg1 = X.ToString();
          arg2 = Y.ToString();
          break;
        case MtWindowCommands.Restore:
          cmdEntry = MtInputTextEntries.WindowRestore;
          break;
        case MtWindowCommands.SendToBack:
          cmdEntry = MtInputTextEntries.WindowSendToBack;
          break;
        case MtWindowCommands.Title:
          cmdEntry = MtInputTextEntries.WindowTitle;
          arg1 = this.Title;
          argNeedsDelim = true;
          break;
      }  // switch

      args = null;
      // The argument section appears only when arg1 is non-empty. So Activate or Title with an
      // empty title produce no argument text, while Move and Resize always do, since numbers never
      // format as empty strings. For Move with X 10 and Y 20, the section is the argument-begin
      // text, 10, the separator, then 20.
      if (arg1 != null && arg1.Length > 0) {
        // Delimiters wrap only title arguments, and only when ArgumentRequiresDelimeters reports
        // that the text needs them for this text type.
        bool requiresDelims = argNeedsDelim && ArgumentRequiresDelimeters(arg1, textType);
        string argBegDelim = requiresDelims ? input.GetText(MtInputTextEntries.CommandArgumentTextBegin, textType) : null;
        string argEndDelim = requiresDelims ? input.GetText(MtInputTextEntries.CommandArgumentTextEnd, textType) : null;
        // The separator is added only when a second argument exists, so a title argument never
        // gets one.
        string argSeparator = arg2 == null || arg2.Length == 0 ? null : input.GetText(MtInputTextEntries.CommandArgumentSeparator, textType);
        args = string.Format("{0}{1}{2}{3}{4}{5}", input.GetText(MtInputTextEntries.CommandArgumentBegin, textType),
                                                     argBegDelim, arg1, argEndDelim, argSeparator, arg2);
      }

      return input.GetText(MtInputTextEntries.CommandBegin, textType) + input.GetText(cmdEntry, textType) +
             args + input.GetText(MtInputTextEntries.CommandEnd, textType);
    }


    /// <summary>
    /// Writes the command and both coordinates into the shared instance, then formats it.
    /// </summary>
    public static string GetText(MtWindowCommands windowCommand,
                                 int xValue,
                                 int yValue,
                                 MtInputTextTypes textType) {
      if (s_Cmd == null) {
        s_Cmd = new MtWindowCmd();
      }
      s_Cmd.Command = windowCommand;
      s_Cmd.X = xValue;
      s_Cmd.Y = yValue;
      return s_Cmd.GetText(textType);
    }


    public static string GetText(MtWindowCommands windowCommand, MtInputTextTypes textType) {
      if (s_Cmd == null) {
        s_Cmd = new MtWindowCmd();
      }
      s_Cmd.Command = windowCommand;
      return s_Cmd.GetText(textType);
    }


    public static string GetText(MtWindowCommands windowCommand, string windowTitle, MtInputTextTypes textType) {
      if (s_Cmd == null) {
        s_Cmd = new MtWindowCmd();
      }
      s_Cmd.Command = windowCommand;
      s_Cmd.Title = windowTitle;
      return s_Cmd.GetText(textType);
    }


    public string Title {
      get { return m_Title; }
      set { m_Title = value; }
    }

    /// <summary>
    /// Returns the same fixed Guid for every instance, identifying this kind of command.
    /// </summary>
    public override Guid Type {
      get { return s_Type; }
    }
  }
}
