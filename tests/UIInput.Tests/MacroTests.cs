using System.Collections.Generic;
using System.Windows.Forms;
using LorveNor.UI.Input;
using Xunit;

namespace UIInput.Tests
{
    public class MacroTests
    {
        [Fact]
        public void MacroTextParsesIntoCommandsAndBack()
        {
            const string text = "{Ctrl+Shift+End} {Tab:2}{{Hello, world}}{Pause:50}{MouseLeft:Down}{MouseMoveScreen:10,20}" +
                "{WindowActivate:\"Notepad, 1\"}{Beep:3}{;note: here}{Run:app.exe,-x}";
            var macro = new MtMacro(text);
            MtInputCmd[] cmds = macro.Commands.Commands;

            Assert.Equal(11, cmds.Length);
            var end = Assert.IsType<MtKeyCmd>(cmds[0]);
            Assert.Equal(Keys.End | Keys.Control | Keys.Shift, end.Key);
            Assert.IsType<MtWhitespaceCmd>(cmds[1]);
            Assert.Equal(2, Assert.IsType<MtKeyCmd>(cmds[2]).Count);
            Assert.Equal("Hello, world", Assert.IsType<MtTextCmd>(cmds[3]).Text);
            Assert.Equal(50, Assert.IsType<MtPauseCmd>(cmds[4]).PauseMS);
            Assert.Equal(MtMouseCmdTypes.Down, Assert.IsType<MtMouseCmd>(cmds[5]).CmdType);
            var move = Assert.IsType<MtMouseCmd>(cmds[6]);
            Assert.Equal(MtMouseCmdTypes.MoveScreen, move.CmdType);
            Assert.Equal(20, move.Y);
            Assert.Equal("Notepad, 1", Assert.IsType<MtWindowCmd>(cmds[7]).Title);
            Assert.Equal(3, Assert.IsType<MtBeepCmd>(cmds[8]).Beep);
            Assert.Equal("note: here", Assert.IsType<MtCommentCmd>(cmds[9]).Comment);
            Assert.Equal("-x", Assert.IsType<MtRunCmd>(cmds[10]).Arguments);

            Assert.Equal(text, macro.GetText(MtInputTextTypes.Command));
        }

        private class RecordingMacro : MtMacro
        {
            public List<int> Pauses = new List<int>();
            public RecordingMacro(string text) : base(text) { }
            public override void Pause(int ms) { Pauses.Add(ms); }
        }

        [Fact]
        public void MacroRunsItsCommandsInOrderThroughItself()
        {
            var macro = new RecordingMacro("{Pause:20} {;skip}{Pause:30}");

            macro.Execute();

            Assert.Equal(new[] { 20, 30 }, macro.Pauses);
        }

        [Fact]
        public void EditorInsertsACommandAtTheNextCommandBoundaryAndSelectsItsArgument()
        {
            var box = new TextBox { Text = "{Tab}{Enter}", SelectionStart = 2 };

            MtWindowCmd.InsertCmd(MtWindowCommands.Activate, "Notepad", box);

            Assert.Equal("{Tab} {WindowActivate:Notepad} {Enter}", box.Text);
            Assert.Equal("Notepad", box.SelectedText);
        }

        [Fact]
        public void TokenizerReadsTextWhitespaceQuotesAndUnclosedCommands()
        {
            MtMacroToken[] tokens = MtMacroTokenizer.Tokenize("ab c{Title:\"x}y\",2}{Tab");

            Assert.Equal(new[] { MtMacroTokenTypes.Text, MtMacroTokenTypes.Whitespace, MtMacroTokenTypes.Text,
                MtMacroTokenTypes.Command, MtMacroTokenTypes.Unknown }, System.Array.ConvertAll(tokens, t => t.Type));
            Assert.Equal("x}y", tokens[3].Argument1);
            Assert.Equal("2", tokens[3].Argument2);
            Assert.Equal("{Tab", tokens[4].OriginalText);
            Assert.IsType<MtUnknownCmd>(MtInputCmdMgr.ParseToken(tokens[4]));
        }

        [Fact]
        public void KeyAndMouseArgumentsSelectTheCommandType()
        {
            var macro = new MtMacro("{shift:down}{CapsLock:On}{Break}{MouseRight:2}{Alt+MouseWheel:-3}{Foo}");
            MtInputCmd[] cmds = macro.Commands.Commands;

            Assert.Equal(MtKeyCmdTypes.Down, ((MtKeyCmd)cmds[0]).KeyCmdType);
            Assert.Equal(MtKeyCmdTypes.On, ((MtKeyCmd)cmds[1]).KeyCmdType);
            Assert.Equal(Keys.Pause, ((MtKeyCmd)cmds[2]).Key);
            Assert.Equal(2, ((MtMouseCmd)cmds[3]).Count);
            Assert.Equal(-3, ((MtMouseCmd)cmds[4]).Count);
            Assert.IsType<MtUnknownCmd>(cmds[5]);
            Assert.Equal("{ShiftKey:Down}{CapsLock:On}{Break}{MouseRight:2}{Alt+MouseWheel:-3}Foo", macro.GetText(MtInputTextTypes.Command));
        }
    }
}
