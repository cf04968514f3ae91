using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using KLOpenApiServer;
using Newtonsoft.Json;
using RenneVo.BlockEditor;
using RenneVo.BlockEditor.Blocks;
using RenneVo.BlockEditor.Blocks.KLAPI;
using RenneVo.Core;
using RenneVo.Core.Scripting;
using RenneVo.Core.Scripting.Actions;
using RenneVo.Scripting.Actions;
using Xunit;
using Action = RenneVo.Core.Action;

namespace BlockEditor.Tests
{
    /// <summary>
    /// The action a saved block file turns into: each block call's placeholder is replaced by its config's
    /// parameter string, the script is assembled from the template and every block definition, and it is compiled
    /// against the block toolbox in bin/BlockToolbox, as BlockEditorForm.FileSave does.
    /// </summary>
    public class GeneratedActionTests
    {
        private const string AppspaceUrl = "file://Flow.appspace";

        private static string Root
        {
            get
            {
                var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!File.Exists(Path.Combine(dir.FullName, "Enterprise.sln")))
                    dir = dir.Parent;
                return dir.FullName;
            }
        }

        // The block list the editor builds: one instance of every exported BlockBase subclass.
        private static List<BlockBase> Definitions()
        {
            return typeof(BlockBase).Assembly.GetExportedTypes().Where(t => t.IsSubclassOf(typeof(BlockBase)))
                .Select(t => (BlockBase)Activator.CreateInstance(t)).ToList();
        }

        private static Action BuildAction(string blocklyCode, BlockConfig config, string alvaDorUrl)
        {
            blocklyCode = blocklyCode.Replace("XXX" + config.BlockGuid + "XXX", BlockUtility.BuildParameterString(config.ConfigParams));
            var rp = new ScriptReplacementParameters
            {
                BlockName = "Flow",
                MaxTimeToExecute = 60,
                AlvaDorUrl = alvaDorUrl,
                AutomationType = AutomationType.BotAutomation,
                UserAutomationType = UserAutomationType.None,
                AutomationId = Guid.NewGuid(),
                MagicButtonScreenName = "",
                ScreenWaitTime = 20,
                AutoPauseTime = 0,
                AppspaceToLoad = "\r\n\t\t\tAppspace = context.GetAppspace(@\"" + AppspaceUrl + "\");\r\n",
                BlocklyCode = "\t\t\t" + blocklyCode.Replace("\n", "\n\t\t\t"),
                BlockDefinitionList = Definitions(),
                AssetFolderProtocol = "file"
            };
            var action = new Action { Language = ScriptLanguage.CSharp, IsBlocks = true, Text = ScriptTemplates.GetActionText(rp) };
            // As AddBlockToolboxReferencesAsOtherReference: the toolbox DLLs the program folder does not hold.
            action.OtherReferences = Directory.GetFiles(Path.Combine(Root, "bin", "BlockToolbox"), "*.dll")
                .Where(f => !File.Exists(Path.Combine(Root, "bin", Path.GetFileName(f)))).ToArray();
            return action;
        }

        private static BlockConfig UploadConfig(string filePath)
        {
            var config = new BlockConfig { BlockGuid = "g1", BlockType = new UploadBatch().Type, ConfigParams = new UploadBatch().ConfigParams };
            config.ConfigParams[0].Value = filePath;
            config.ConfigParams[1].Value = "Index";
            config.ConfigParams[2].Value = "CT-\"42\"";
            return config;
        }

        private const string UploadCode = "Context.DebuggingStepForBlockEditor(\"'g1'\", VariableAccessor.VariableData);\nUploadBatch(XXXg1XXX);";

        [Fact]
        public void Every_block_call_built_from_its_config_types_matches_its_method()
        {
            // One call per block definition, each parameter filled as the config panel fills its type.
            var code = "";
            var configs = new List<BlockConfig>();
            foreach (var definition in Definitions())
            {
                var config = new BlockConfig { BlockGuid = "b" + configs.Count, BlockType = definition.Type, ConfigParams = definition.ConfigParams };
                foreach (var p in config.ConfigParams)
                {
                    p.Value = p.Type == BlockConfigType.NUMBER ? "2.5" : p.Type == BlockConfigType.BOOLEAN ? "True" : "v\"1";
                    p.ArrayValue.Add("a");
                    p.MappingValues.Add(new BlockElementToVariableMapping { Name = "n", Value = "e" });
                }
                configs.Add(config);
                code += definition.MethodName + "(XXX" + config.BlockGuid + "XXX);\n";
            }
            foreach (var config in configs)
                code = code.Replace("XXX" + config.BlockGuid + "XXX", BlockUtility.BuildParameterString(config.ConfigParams));

            var action = BuildAction(code, configs[0], "http://127.0.0.1:1/");

            Assert.Contains("PasteToScreen(@\"v\"\"1\",@\"v\"\"1\",new List<KeyValuePair<string,string>>{ new KeyValuePair<string,string>(@\"n\", @\"e\")},2.5);", action.Text);
            ScriptError[] errors;
            Assert.True(action.Compile(out errors), string.Join("\n", (errors ?? new ScriptError[0]).Select(e => e.ToString())));
        }

        [Fact]
        public void A_number_is_written_the_same_under_a_comma_decimal_culture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var p = new BlockConfigParam { Name = "Pause", Type = BlockConfigType.NUMBER, Value = "2.5" };
                Assert.Equal("2.5", BlockUtility.BuildParameterString(new[] { p }));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void A_KLAPI_upload_block_runs_against_the_api_and_keeps_the_batch_id()
        {
            Installation.Run(typeof(GeneratedActionTests).FullName + "." + nameof(UploadBlockRun));
        }

        /// <summary>
        /// In the installation: the editor's start (asset manager, licence, options), then the run as RunBlocks does it.
        /// </summary>
        public static void UploadBlockRun()
        {
            AssetManager.Init();
            RxLicense.Init();
            CommanderOptions.Init();
            AssetManager.Ready();
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string url = "http://127.0.0.1:" + port + "/";
            string file = Path.Combine(Path.GetTempPath(), "blk-" + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllText(file, "%PDF-1.4 4711");
            using (var server = new KLServer(url, "block-key"))
            {
                server.Start();
                var action = BuildAction(UploadCode, UploadConfig(file), url);
                Assert.True(action.Compile());
                ActionParameterStorage.Current.SetValue(action.Key, "__AlvaDorAPIKey", "block-key", true);

                // As RunBlocks: the appspace cache and the block-change handler.
                var cache = new AppspaceCache();
                cache.Add(new Appspace { ID = "Flow", Namespace = "Blocks", URL = AppspaceUrl });
                var engine = new ActionEngine(action);
                var steps = new List<ActionEngine.BlockChangeEventArgs>();
                engine.SetUpBlockEditor((s, e) => steps.Add(e), false);
                var variables = "{\"General\":{\"DataToPaste\":\"\"},\"Index\":{\"InvoiceNo\":\"4711\"}}";
                // What ExecuteByTest hands the runtime once ActionEngine's window (042 ActionEngineForm, whose
                // resources RenneVo.Core does not ship yet) starts it: the context with the stored secure values,
                // the test simulator with the block's variables, and the StartByTest call on an STA thread.
                var context = (ActionContext)Activator.CreateInstance(typeof(ActionContext), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { cache, engine }, null);
                context.SetParameterValue("__AlvaDorAPIKey", ActionParameterStorage.Current.GetValue(action.Key, "__AlvaDorAPIKey", ""));
                var simulator = (ActionTestSimulator)Activator.CreateInstance(typeof(ActionTestSimulator), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { context, action, engine, variables }, null);
                object result = null;
                var thread = new Thread(() => result = action.Runtime.GetType().GetMethod("StartByTest").Invoke(action.Runtime, new object[] { context, simulator }));
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                Assert.True(thread.Join(TimeSpan.FromSeconds(60)));
                Assert.IsType<ActionResultSuccess>(result);
                File.Delete(file);

                var batch = Assert.Single(server.Batches.Values);
                Assert.True(batch.Committed);
                Assert.Equal("CT-\"42\"", batch.Metadata["General"]["DocTypeId"]);
                Assert.Equal("4711", Assert.Single(batch.Documents).Metadata["Index"]["InvoiceNo"]);
                Assert.Equal(new[] { "'g1'", "" }, steps.Select(s => s.BlockId));
                Assert.Equal(batch.Id, steps.Last().VariableData["General"]["BatchId"]);
            }
        }
    }
}
