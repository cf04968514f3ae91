using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Newtonsoft.Json;
using RenneVo.AssetProviderAlvaDor;
using RenneVo.AssetProviderAlvaDor.ProtocolProvider;
using RenneVo.BlockEditor;
using RenneVo.BlockEditor.Interop;
using RenneVo.BlockEditor.ScreenDialogs;
using RenneVo.Core;
using Xunit;

namespace BlockEditor.Tests
{
    /// <summary>
    /// The editor's jobs as its page drives them: the form as Main starts it, running its message loop, and the web
    /// messages the page posts handed to the form's message handler; the dialogs they open are answered.
    /// </summary>
    public class BlockEditorFormTests
    {
        [Fact] public void Start() => Installation.Run(typeof(BlockEditorFormTests).FullName + "." + nameof(FormStart));
        [Fact] public void Files() => Installation.Run(typeof(BlockEditorFormTests).FullName + "." + nameof(NewSaveOpen));
        [Fact]
        public void Screens() => Installation.Run(typeof(BlockEditorFormTests).FullName + "." + nameof(AddAndEditScreen));
        [Fact]
        public void Run() => Installation.Run(typeof(BlockEditorFormTests).FullName + "." + nameof(RunAndStep));

        // The code the page generates for one SetClipboard block.
        const string Code = "Context.DebuggingStepForBlockEditor(\"'b1'\", VariableAccessor.VariableData);\nSetClipboard(XXXb1XXX);\n";

        internal static object Blocks(string code) => new
        {
            Code = code,
            Variables = new { General = new { DataToPaste = "pasted" }, Index = new { } },
            BlockList = new[] { "b1" },
            AutomationContextConfig = new { AutomationType = 0, UserAutomationType = 0, Timeout = 60, ScreenWaitTime = 20, AutoPauseTime = 0,
                                            AutomationId = Guid.NewGuid(), MagicButtonScreenName = "", ApiKey = "key", AlvaDorDomain = "http://127.0.0.1:1" }
        };

        /// <summary>
        /// The window opens, the asset manager, licence and options start, the messages are routed to this form, and the
        /// page host fills the window; a right-tab change from the page lays the script editor out again.
        /// </summary>
        public static void FormStart()
        {
            Installation.Editor(async form =>
            {
                Assert.True(form.Visible);
                Assert.Same(form, WebviewInterop.BlockEditorForm);
                Assert.True(Directory.Exists(AssetManager.Current.GetDevAssetFolderPath()));
                Assert.Equal(form.ClientSize, form.webView.Size);
                Assert.False(form.scriptEditorControl1.Visible);
                Assert.NotNull(form.Icon);

                await Installation.Send(form, "currentRightTab", "none", () => form.RightPanelHidden);
                Assert.Equal(form.ClientSize.Width - 32, form.scriptEditorControl1.Width);
            });
        }

        /// <summary>
        /// New, configure a block, save (named in the save dialog), then open it again from the open dialog.
        /// </summary>
        public static void NewSaveOpen()
        {
            string dev = null;
            Installation.Editor(async form =>
            {
                dev = AssetManager.Current.GetDevAssetFolderPath();
                await Installation.Send(form, "newBlockFile", "", () => form.CurrentBlockAsset != null);
                Assert.Equal("Appspace1", form.CurrentAppspace.ID);

                await Installation.Send(form, "getBlockConfig", new { BlockGuid = "b1", BlockType = "clipboard_set" },
                    () => form.CurrentBlockAsset.Block.BlockConfigs.Count == 1);
                var config = form.CurrentBlockAsset.Block.BlockConfigs[0];
                config.ConfigParams[0].Value = "General";
                config.ConfigParams[1].Value = "DataToPaste";
                await Installation.Send(form, "saveBlockConfig", new { BlockGuid = "b1", config.ConfigParams, Description = "copy" },
                    () => config.Description == "copy");

                await Installation.Send(form, "saveBlocklyXML", new { Xml = "<xml><block type=\"clipboard_set\" id=\"b1\"/></xml>" },
                    () => form.CurrentBlockAsset.Block.BlocklyXML != null);
                Installation.OnDialog<AssetPrompterForm>(f => f.Controls.Find("editBoxName", true)[0].Text = "Flow", "OK");
                await Installation.Send(form, "saveBlockFile", Blocks(Code), () => File.Exists(Path.Combine(dev, "Flow.action")));
            });
            Assert.Contains("clipboard_set", File.ReadAllText(Path.Combine(dev, "Flow.block")));
            Assert.Contains("IsBlocks>true", File.ReadAllText(Path.Combine(dev, "Flow.appspace")));
            Assert.Contains("SetClipboard(@\"General\",@\"DataToPaste\");", File.ReadAllText(Path.Combine(dev, "Flow.action")));

            Installation.Editor(async form =>
            {
                Installation.OnDialog<AssetPrompterForm>(f =>
                {
                    var grid = (GridEX)f.Controls.Find("gridAssetFiles", true)[0];
                    grid.Row = grid.GetRows().Single(r => ((AssetRef)r.DataRow).Caption == "Flow.block").RowIndex;
                }, "OK");
                await Installation.Send(form, "openBlockFile", "", () => form.CurrentAppspace != null);
                Assert.Equal("klassetfolder://Flow.block", form.CurrentBlockAsset.URL);
                Assert.Contains("b1", form.CurrentBlockAsset.Block.BlocklyXML);
                Assert.Equal("General", form.CurrentBlockAsset.Block.BlockConfigs.Single().ConfigParams[0].Value);
                Assert.Equal("Flow", form.CurrentAppspace.ID);
            });
        }

        /// <summary>
        /// Add a screen from the block template, named and selected in the select-screen dialog; then edit its selectors
        /// to a browser window, which renames it in the block configs and gives it the page marker.
        /// </summary>
        public static void AddAndEditScreen()
        {
            Installation.Editor(async form =>
            {
                await Installation.Send(form, "newBlockFile", "", () => form.CurrentBlockAsset != null);
                Installation.OnDialog<SelectScreenEditor>(f =>
                {
                    f.Controls.Find("txtTitleBar", true)[0].Text = "My CRM";
                    f.Controls.Find("txtProcessName", true)[0].Text = "RenneVo.MyCRM";
                }, "OK");
                await Installation.Send(form, "addScreen", "", () => form.CurrentAppspace.RegWins.Count == 1 && form.CurrentRegWin.TitleBarText != null);
                var screen = form.CurrentAppspace.RegWins[0];
                Assert.Equal("Screen", screen.ID);
                Assert.Equal(@"My\ CRM", screen.TitleBarText);
                Assert.Equal(@"RenneVo\.MyCRM", screen.ProcessName);
                // the template's screen reads those texts as patterns and has the anchors' default buttons
                Assert.True(screen.TitleBarIncludesRegex && screen.ProcessNameIncludesRegex);
                Assert.Equal(3, screen.MagicButtonConfig.Locations.Length);
                Assert.True(form.CurrentAppspace.Connectors.ContainsKey("Block.Text"));

                await Installation.Send(form, "getBlockConfig", new { BlockGuid = "b2", BlockType = "rpa_minimize" },
                    () => form.CurrentBlockAsset.Block.BlockConfigs.Count == 1);
                form.CurrentBlockAsset.Block.BlockConfigs[0].ConfigParams[0].Value = "Screen";

                Installation.OnDialog<SelectScreenEditor>(f =>
                {
                    f.Controls.Find("txtScreenName", true)[0].Text = "Portal";
                    f.Controls.Find("txtProcessName", true)[0].Text = "chrome";
                }, "OK");
                await Installation.Send(form, "editScreenSelectors", "Screen", () => screen.ID == "Portal");
                Assert.Equal("Portal", form.CurrentBlockAsset.Block.BlockConfigs[0].ConfigParams[0].Value);
                Assert.True(screen.NoCaching);
                Assert.True(screen.Markers.ContainsKey("PageAnchor"));

                // Cancelling the dialog leaves the screen as it is.
                Installation.OnDialog<SelectScreenEditor>(f => f.Controls.Find("txtScreenName", true)[0].Text = "Other", "Cancel");
                await Installation.Send(form, "editScreenSelectors", "Portal", () => !Application.OpenForms.OfType<SelectScreenEditor>().Any() && Installation.Answered);
                Assert.Equal("Portal", screen.ID);
            });
        }

        /// <summary>
        /// Run all blocks (saved first, named in the save dialog): the block sets the clipboard from its variable. Then
        /// step: the run stops before the block until the page sends the next step, and after the last block (no block
        /// id) until one more step ends it.
        /// </summary>
        public static void RunAndStep()
        {
            Installation.Editor(async form =>
            {
                await Installation.Send(form, "newBlockFile", "", () => form.CurrentBlockAsset != null);
                await Installation.Send(form, "getBlockConfig", new { BlockGuid = "b1", BlockType = "clipboard_set" },
                    () => form.CurrentBlockAsset.Block.BlockConfigs.Count == 1);
                var config = form.CurrentBlockAsset.Block.BlockConfigs[0];
                config.ConfigParams[0].Value = "General";
                config.ConfigParams[1].Value = "DataToPaste";
                Installation.OnDialog<AssetPrompterForm>(f => f.Controls.Find("editBoxName", true)[0].Text = "Run", "OK");
                await Installation.Send(form, "runAllBlocks", Blocks(Code), () => BlockEditorForm.IsBlocksRunning);
                await Installation.Until("the run", () => !BlockEditorForm.IsBlocksRunning);
                Assert.Equal("pasted", Clipboard.GetText());

                Clipboard.Clear();
                await Installation.Send(form, "runNextBlock", Blocks(Code), () => form.CurrentlyRunningActionArgs?.BlockId == "b1");
                Assert.Equal("", Clipboard.GetText());
                await Installation.Send(form, "runNextBlock", "", () => form.CurrentlyRunningActionArgs?.BlockId == "");
                Assert.Equal("pasted", Clipboard.GetText());
                await Installation.Send(form, "runNextBlock", "", () => !BlockEditorForm.IsBlocksRunning);
            });
        }
    }
}
