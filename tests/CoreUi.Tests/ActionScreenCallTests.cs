using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using RenneVo.AssetProviderAlvaDor;
using RenneVo.Core;
using RenneVo.Scripting.Actions;
using Xunit;

namespace CoreUi.Tests
{
    public class ActionScreenCallTests
    {
        /// <summary>
        /// The context a script gets from the engine, with the parking requestor that the engine's action thread
        /// makes before the script starts (ActionEngine.ExecuteStart).
        /// </summary>
        static ActionContext Context()
        {
            var engine = new ActionEngine(new RenneVo.Core.Action());
            typeof(ActionEngine).GetField("_parkingRequestor", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(engine, new ParkingRequestor(60000, null));
            return (ActionContext)Activator.CreateInstance(typeof(ActionContext), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { null, engine }, null);
        }

        static Thread Sta(ThreadStart start)
        {
            var thread = new Thread(start) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return thread;
        }

        static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>A left click on a link label, as its mouse handlers take it.</summary>
        static void Click(Control link)
        {
            foreach (string method in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(LinkLabel).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(link, new object[] { new MouseEventArgs(MouseButtons.Left, 1, link.Width / 2, link.Height / 2, 0) });
        }

        /// <summary>
        /// Runs a prompt on a thread of its own beside the program's main form, which the engine's pause reaches through
        /// Application.OpenForms[0]. Every half second the user's answer is tried until it says it is done.
        /// </summary>
        static void PromptBesideMainForm(ThreadStart prompt, Func<bool> answer)
        {
            var thread = Sta(() =>
            {
                var main = new Form();
                main.Show();
                var timer = new System.Windows.Forms.Timer { Interval = 500 };
                timer.Tick += (s, e) => { if (answer()) timer.Stop(); };
                timer.Start();
                prompt();
                main.Close();
            });
            Assert.True(thread.Join(TimeSpan.FromSeconds(20)));
        }

        [Fact]
        public void ScreenLocationShowDrawsItsRingsAtThePointAndReturns()
        {
            var thread = Sta(() => Context().ScreenLocationShow(400, 300, Color.Red, ScreenLocationSpeeds.Slow));

            // The crosshair and the rings (radius 6, 12, ... 36) cross the row of the point right of it, in red.
            bool ringSeen = false;
            using (var strip = new Bitmap(40, 1))
            using (var g = Graphics.FromImage(strip))
                for (int i = 0; i < 60 && !ringSeen && thread.IsAlive; i++)
                {
                    Thread.Sleep(50);
                    g.CopyFromScreen(401, 300, 0, 0, strip.Size);
                    ringSeen = Enumerable.Range(0, 40).Select(x => strip.GetPixel(x, 0)).Any(c => c.R > 180 && c.G < 100 && c.B < 100);
                }

            Assert.True(ringSeen);
            Assert.True(thread.Join(TimeSpan.FromSeconds(10)));
        }

        /// <summary>
        /// Runs a prompt on the action's thread beside the program's thread, whose main form runs its own message loop as in
        /// the Commander (resizing itself, so that it keeps reading X events). Every 300 ms the user's answer is tried on the
        /// action's thread until it says it is done.
        /// </summary>
        static void PromptBesideTheProgramsLoop(ThreadStart prompt, Func<bool> answer)
        {
            Thread action = null;
            var program = Sta(() =>
            {
                var main = new Form();
                var timer = new System.Windows.Forms.Timer { Interval = 5 };
                timer.Tick += (s, e) => { main.Width = main.Width == 300 ? 310 : 300; if (!action.IsAlive) main.Close(); };
                main.Load += (s, e) =>
                {
                    action = Sta(() =>
                    {
                        // Mono ticks a timer that a thread starts before it has a window on another thread's loop.
                        _ = new Control().Handle;
                        var tries = new System.Windows.Forms.Timer { Interval = 300 };
                        tries.Tick += (s2, e2) => { if (answer()) tries.Stop(); };
                        tries.Start();
                        prompt();
                    });
                    timer.Start();
                };
                Application.Run(main);
            });
            Assert.True(program.Join(TimeSpan.FromSeconds(30)));
        }

        [Fact]
        public void ATextParsingPromptShowsAndReturnsItsPartsWhileTheProgramsThreadRunsItsLoop()
        {
            // A text that fits the box's width: Mono scrolls the box to its caret when it gets its handle at the first show.
            var definition = new TextParsingDefinition("Ada Lovelace, London 1815");
            definition.Add("First", 0, 3, null);
            definition.Add("Last", 4, 8, null);
            var context = Context();
            bool shown = false;
            int ticks = 0;
            PromptBesideTheProgramsLoop(() => context.PromptForTextParsing(definition), () =>
            {
                // The user picks the parts' rows in turn (each underlines its part in the text), then Continue.
                Form prompt = Application.OpenForms.Cast<Form>().SingleOrDefault(f => f.GetType().Name == "TextParsingForm");
                if (prompt == null) return false;
                shown = prompt.Visible;
                if (++ticks < 10) { All(prompt).OfType<GridEX>().Single().Row = ticks % 2; return false; }
                Click(All(prompt).Single(c => c is LinkLabel && c.Text == "Continue"));
                return true;
            });

            Assert.True(shown);
            Assert.Equal("Ada", definition.GetValue("First"));
            Assert.Equal("Lovelace", definition.GetValue("Last"));
        }

        [Fact]
        public void ATextParsingPromptSetsThePartPickedForTheWordPressed()
        {
            var definition = new TextParsingDefinition("Ada Lovelace, London 1815");
            definition.Add("First", 0, 0, null);
            definition.Add("Last", 0, 0, null);
            definition.Add("City", 0, 0, null);
            var context = Context();
            var picks = new Queue<string[]>(new[] { new[] { "Lovelace", "Last" }, new[] { "Ada", "First" }, new[] { "London", "City" } });
            PromptBesideTheProgramsLoop(() => context.PromptForTextParsing(definition), () =>
            {
                Form prompt = Application.OpenForms.Cast<Form>().SingleOrDefault(f => f.GetType().Name == "TextParsingForm");
                if (prompt == null || !prompt.Visible) return false;
                if (picks.Count == 0)
                {
                    Click(All(prompt).Single(c => c is LinkLabel && c.Text == "Continue"));
                    return true;
                }
                // Word checked (the default), a press on the word's second letter as Mono's X11 driver hands it on: the
                // button down, a move to the same point, the button up; the part menu opens, and the user picks the part.
                string[] pick = picks.Dequeue();
                var box = All(prompt).OfType<RichTextBox>().Single();
                Point point = box.GetPositionFromCharIndex(box.Text.IndexOf(pick[0]) + 1);
                foreach (int message in new[] { 0x201, 0x200, 0x202 })
                    typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box,
                        new object[] { Message.Create(box.Handle, message, (IntPtr)(message == 0x202 ? 0 : 1), (IntPtr)((point.Y + 4) << 16 | point.X + 2)) });
                object menu = prompt.GetType().GetField("uiContextMenuPart", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(prompt);
                var strip = (ContextMenuStrip)menu.GetType().GetField("Strip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu);
                strip.Items.Cast<ToolStripItem>().Single(i => i.Text == pick[1]).PerformClick();
                return false;
            });

            Assert.Equal("Ada", definition.GetValue("First"));
            Assert.Equal("Lovelace", definition.GetValue("Last"));
            Assert.Equal("London", definition.GetValue("City"));
        }

        [Fact]
        public void AnEditPromptShowsItsWholeControlAndReturnsOk()
        {
            var context = Context();
            var item = new EditItemText("Name", "The customer's name", "Ada Lovelace");
            bool wholeShown = false;
            DialogResult result = DialogResult.None;
            PromptBesideMainForm(() => result = context.PromptForEdit(new EditItem[] { item }, "Customer", "Check the customer's name."), () =>
            {
                Form prompt = Application.OpenForms.OfType<CustomForm>().SingleOrDefault(f => f.Visible);
                Control control = prompt == null ? null : All(prompt).OfType<EditItemPrompterControl>().SingleOrDefault();
                if (control == null) return false;
                Rectangle bounds = control.RectangleToScreen(control.ClientRectangle);
                // Each container clips what lies outside its client area.
                wholeShown = true;
                for (Control parent = control.Parent; parent != null; parent = parent.Parent)
                    wholeShown &= parent.RectangleToScreen(parent.ClientRectangle).Contains(bounds);
                All(control).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                return true;
            });

            Assert.True(wholeShown);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("Ada Lovelace", item.Value);
        }

        [Fact]
        public void AMessagePromptHoldsItsTextAndContinueAndReturnsOnContinue()
        {
            const string message = "The invoice was saved. Check the totals in My CRM before you go on.";
            var context = Context();
            bool textShown = false, continueShown = false;
            DialogResult result = DialogResult.None;
            PromptBesideMainForm(() => result = context.PromptForMessageBox(message, null, MessageBoxButtons.OK, false), () =>
            {
                Form prompt = Application.OpenForms.OfType<ShowTextForm>().SingleOrDefault();
                if (prompt == null) return false;
                Rectangle client = prompt.RectangleToScreen(prompt.ClientRectangle);
                Control text = All(prompt).Single(c => c is Label && c.Text == message);
                Control link = All(prompt).Single(c => c is LinkLabel && c.Text == "Continue");
                textShown = client.Contains(text.RectangleToScreen(text.ClientRectangle));
                continueShown = client.Contains(link.RectangleToScreen(link.ClientRectangle));
                Click(link);
                return true;
            });

            Assert.True(textShown);
            Assert.True(continueShown);
            Assert.Equal(DialogResult.OK, result);
        }

        [Fact]
        public void AFilePromptReturnsThePickedFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "claim-" + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllText(file, "%PDF-1.4");
            var context = Context();
            string picked = null;
            bool chosen = false;
            PromptBesideMainForm(() => picked = context.PromptForFile("Select a Loss Notice PDF to import.", "Loss notice", "PDF files|*.pdf", Path.GetTempPath(), true), () =>
            {
                Form top = Application.OpenForms.Cast<Form>().Last();
                var box = All(top).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                Control link = All(top).SingleOrDefault(c => c is LinkLabel && c.Text == "Continue");
                if (!chosen && box != null)
                {
                    // The file dialog that the prompt opened at once: the file typed into its name box, then Open.
                    chosen = true;
                    box.Text = file;
                    top.AcceptButton.PerformClick();
                    return false;
                }
                if (!chosen || link == null) return false;
                Click(link);
                return true;
            });

            File.Delete(file);
            Assert.Equal(file, picked);
        }

        [Fact]
        public void ABalloonAndAnAbortedChoiceLeaveNoFormThatTheRogueFormCloseWaitsFor()
        {
            // The Commander's UI thread, with its main form and its tray icon, which the scripts' balloon goes through.
            var ready = new ManualResetEvent(false);
            Sta(() =>
            {
                var main = new Form();
                main.Load += (s, e) => ready.Set();
                typeof(CommanderService).GetField("_notifyIcon", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new NotifyIcon { Icon = SystemIcons.Information, Visible = true });
                Application.Run(main);
            });
            Assert.True(ready.WaitOne(10000));
            typeof(CommanderServiceManager).GetField("_current", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Activator.CreateInstance(typeof(CommanderService), true));
            var context = Context();
            const string message = "The invoice was saved.";
            bool balloonShown = false;

            var action = Sta(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 500 };
                timer.Tick += (s, e) =>
                {
                    // The balloon holds its text; on the prompt, close, then Yes.
                    var choice = Application.OpenForms.OfType<ChoiceForm>().SingleOrDefault();
                    if (choice == null) return;
                    timer.Stop();
                    balloonShown = Application.OpenForms.Cast<Form>().Any(f => f.Text == message);
                    choice.AbortStateOn();
                    choice.Abort();
                };
                timer.Start();
                context.ShowBalloonTip("Invoice", message, ToolTipIcon.Info, 10000);
                // The engine's end of the run reports to its window, which is not made here.
                try { context.PromptForChoice(new object[] { "Save", "Discard" }, "The invoice", "What now?"); }
                catch (NullReferenceException) { }
            });
            Assert.True(action.Join(TimeSpan.FromSeconds(20)));
            Assert.True(balloonShown);

            // The balloon goes after its timeout (10 s at least, as on Windows); the engine's monitor then closes the forms
            // that the run left (here the main form), once the action's thread has ended.
            Assert.True(SpinWait.SpinUntil(() => !Application.OpenForms.Cast<Form>().Any(f => f.Text == message), 20000));
            Assert.True(Sta(ActionEngine.CloseRogueForms).Join(TimeSpan.FromSeconds(10)));
        }

        [Fact]
        public void AChoiceThatTheAbortFlagEndsLeavesNoFormOfTheActionsThreadAndTheMonitorEnds()
        {
            // The Commander's main form runs its loop (the engine's parking goes through it); its asset provider names the
            // engine window.
            Form main = null;
            var ready = new ManualResetEvent(false);
            Sta(() =>
            {
                main = new Form();
                main.Load += (s, e) => ready.Set();
                Application.Run(main);
            });
            Assert.True(ready.WaitOne(10000));
            typeof(AssetManager).GetProperty("Provider").SetValue(AssetManager.Current = new AssetManager(), new AssetProviderAlvaDor());
            var action = new RenneVo.Core.Action { Code = "using RenneVo.Scripting.Actions; namespace T { public class A : ActionRuntime, IStartByUser { " +
                "public ActionResult StartByUser(ActionContext context) { context.PromptForChoice(new string[] { \"One\", \"Two\" }, \"Pick\", \"\"); " +
                "return new ActionResultSuccess(\"Picked\"); } } }" };
            Assert.True(action.Compile());
            var engine = new ActionEngine(action);
            // What the Commander's ExecuteByUser gives the engine once it has checked and compiled the action; then, on a thread of
            // its own, the engine window, which starts the action and runs until it closes.
            var fields = new Dictionary<string, object> { ["_startMethod"] = "StartByUser", ["_startArgs"] = new[] { Activator.CreateInstance(typeof(ActionContext), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { null, engine }, null) },
                ["_executionParameters"] = new ActionEngine.ExecutionParameters { AutoStart = true, SkipActionSounds = true } };
            foreach (var field in fields)
                typeof(ActionEngine).GetField(field.Key, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(engine, field.Value);
            var execute = Sta(() => typeof(ActionEngine).GetMethod("LaunchActionEngineForm", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(engine, null));
            Assert.True(SpinWait.SpinUntil(() => Application.OpenForms.OfType<ChoiceForm>().Any(f => f.Visible), 20000));
            Thread thread = (Thread)typeof(ActionEngine).GetField("_thread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(engine);
            Thread monitor = (Thread)typeof(ActionEngine).GetField("_monitor", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(engine);

            ActionEngine.RemoteAbort();

            Assert.True(monitor.Join(TimeSpan.FromSeconds(10)));
            Assert.False(thread.IsAlive);
            // The ended run no longer takes the connectors' log entries (a static event, which would keep the engine).
            var log = (Delegate)typeof(RenneVo.Scripting.Connectors.ConnectorRuntime).GetField("LogEntryAdded", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.DoesNotContain(engine, log?.GetInvocationList().Select(d => d.Target) ?? new object[0]);
            Assert.Empty(Application.OpenForms.Cast<Form>().Except(new[] { main, engine.ActionEngineForm }));
            // The engine window closes with its Close, and the main form, which the engine window's ShowDialog disabled, is
            // enabled again.
            Form window = engine.ActionEngineForm;
            window.Invoke(new MethodInvoker(() => Click(All(window).Single(c => c is LinkLabel && c.Text == "Close"))));
            Assert.True(execute.Join(TimeSpan.FromSeconds(10)));
            Assert.True(main.Enabled);
            main.Invoke(new MethodInvoker(main.Close));
        }
    }
}
