/*
 * Bridges the block editor's web page and the WinForms form. Messages from the page arrive as
 * JSON, are split into a method name and a data string, and are dispatched to matching
 * BlockEditorForm actions on the form's UI thread, while the async methods call back into the page
 * by running "vm." functions with JSON arguments through WebView2. Every member goes through the
 * static BlockEditorForm property, so it has to be set before any message arrives or any call is
 * made. Save and run requests first copy the page's code, block list, variables and context
 * settings onto the form, so the form saves or runs exactly what the page last sent.
 */
using RenneVo.BlockEditor;
using RenneVo.BlockEditor.Blocks;
using RenneVo.BlockEditor.Blocks.Word;
using RenneVo.BlockEditor.Blocks.RPA;
using RenneVo.BlockEditor.Blocks.System;
using RenneVo.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RenneVo.BlockEditor.Interop
{
    /// <summary>
    /// Static, so one form at a time is served, and all editor state lives on that form.
    /// </summary>
    public static class WebviewInterop
    {
        /// <summary>
        /// Target of every dispatch, and the owner of the WebView2 control used for every page
        /// call.
        /// </summary>
        public static BlockEditorForm BlockEditorForm { get; set; }

        /// <summary>
        /// Decoding happens on the calling thread, but the dispatch is queued with BeginInvoke so
        /// form and control members run on the form's UI thread; this method returns before the
        /// queued work executes. A method name that matches no branch does nothing, and a return
        /// inside the lambda ends only the queued work.
        /// </summary>
        public static void HandleMessageFromWebview(string json)
        {
            if (string.IsNullOrEmpty(json))
                return;

            // Method and Data are read before queuing so the lambda captures plain strings; for
            // many methods Data is itself JSON that the branch decodes into its own DTO type.
            WebMessage message = JsonConvert.DeserializeObject<WebMessage>(json);
            string method = message.Method;
            string data = message.Data;

            BlockEditorForm.BeginInvoke(new System.Action(() =>
            {
                if (method == "newBlockFile")
                {
                    BlockEditorForm.NewBlockFile();
                }
                else if (method == "saveBlocklyXML")
                {
                    var saveBlocklyXMLDTO = JsonConvert.DeserializeObject<SaveBlocklyXMLDTO>(data);
                    BlockEditorForm.SaveBlocklyXML(saveBlocklyXMLDTO.Xml);
                }
                else if (method == "saveBlockFile")
                {
                    // Page state is copied onto the form first, so the file written holds the
                    // latest code and variables.
                    var saveBlocksDTO = JsonConvert.DeserializeObject<SaveBlocksDTO>(data);
                    TransformSaveBlocksDTO(saveBlocksDTO);
                    BlockEditorForm.SaveBlockFile();
                }
                else if (method == "editMagicButtonLocation")
                {
                    // This data is used as a raw string, not as JSON.
                    string buttonLocation = data;
                    BlockEditorForm.EditMagicButtonLocation(buttonLocation);
                }
                else if (method == "getBlockConfig")
                {
                    var getBlockConfigDTO = JsonConvert.DeserializeObject<GetBlockConfigDTO>(data);
                    BlockEditorForm.GetBlockConfig(getBlockConfigDTO.BlockGuid, getBlockConfigDTO.BlockType);
                }
                else if (method == "saveBlockConfig")
                {
                    var saveBlockConfigDTO = JsonConvert.DeserializeObject<SaveBlockConfigDTO>(data);
                    BlockEditorForm.SaveBlockConfig(saveBlockConfigDTO.BlockGuid, saveBlockConfigDTO.ConfigParams, saveBlockConfigDTO.Description);
                }
                else if (method == "openBlockFile")
                {
                    BlockEditorForm.OpenBlockFile();
                }
                else if (method == "runAllBlocks")
                {
                    // A second full-run request while blocks are running is dropped, so it cannot
                    // overwrite the code and variables of the run in progress.
                    if (BlockEditorForm.IsBlocksRunning)
                        return;

                    var saveBlocksDTO = JsonConvert.DeserializeObject<SaveBlocksDTO>(data);
                    TransformSaveBlocksDTO(saveBlocksDTO);
                    BlockEditorForm.RunBlocks(debug: false);
                }
                else if (method == "runNextBlock")
                {
                    // While a run is in progress and CurrentlyRunningActionArgs is set, a step
                    // request only advances to the next block and its payload is not read.
                    if (BlockEditorForm.IsBlocksRunning && BlockEditorForm.CurrentlyRunningActionArgs != null)
                    {
                        BlockEditorForm.StepToNextBlock();
                        return;
                    }

                    // An empty payload with no run in progress means there is nothing to start, so
                    // the request is ignored instead of being parsed. A request during a run that
                    // is not stepped is ignored too, so the running code is not replaced.
                    if (BlockEditorForm.IsBlocksRunning || string.IsNullOrEmpty(data))
                        return;

                    var saveBlocksDTO = JsonConvert.DeserializeObject<SaveBlocksDTO>(data);
                    TransformSaveBlocksDTO(saveBlocksDTO);
                    // debug: true is what sets this start apart from runAllBlocks, which runs the
                    // same payload with debug: false.
                    BlockEditorForm.RunBlocks(debug: true);
                }
                else if (method == "newConnector")
                {
                    BlockEditorForm.NewConnector();
                }
                else if (method == "editConnectorScript")
                {
                    string connectorName = data;
                    BlockEditorForm.EditConnector(connectorName);
                }
                else if (method == "deleteConnector")
                {
                    string connectorName = data;
                    BlockEditorForm.DeleteConnector(connectorName);
                }
                else if (method == "currentRightTab")
                {
                    // Any value other than "none" shows the right panel; the resize handler is
                    // then called directly with null sender and arguments so the layout is
                    // recomputed without waiting for a real resize.
                    if (data == "none")
                        BlockEditorForm.RightPanelHidden = true;
                    else
                        BlockEditorForm.RightPanelHidden = false;
                    BlockEditorForm.BlockEditorForm_Resize(null, null);
                }
                else if (method == "editScreenSelectors")
                {
                    var screenId = data;
                    BlockEditorForm.EditScreenSelectors(screenId);
                }
                else if (method == "deleteScreen")
                {
                    var screenId = data;
                    BlockEditorForm.DeleteScreen(screenId);
                }
                else if (method == "testScreen")
                {
                    string screenId = data;
                    BlockEditorForm.TestScreen(screenId);
                }
                else if (method == "addImageAnchor")
                {
                    string screenId = data;
                    BlockEditorForm.AddImageAnchor(screenId);
                }
                else if (method == "editImageAnchor")
                {
                    // Item-level screen edits send a ScreenEditDTO carrying both the screen id and
                    // the item id, whereas screen-level requests send the screen id as the bare
                    // data string.
                    ScreenEditDTO screenEditDTO = JsonConvert.DeserializeObject<ScreenEditDTO>(data);
                    BlockEditorForm.EditImageAnchor(screenEditDTO.ScreenID, screenEditDTO.ItemID);
                }
                else if (method == "deleteImageAnchor")
                {
                    ScreenEditDTO screenEditDTO = JsonConvert.DeserializeObject<ScreenEditDTO>(data);
                    BlockEditorForm.DeleteImageAnchor(screenEditDTO.ScreenID, screenEditDTO.ItemID);
                }
                else if (method == "editAdvancedAnchor")
                {
                    ScreenEditDTO screenEditDTO = JsonConvert.DeserializeObject<ScreenEditDTO>(data);
                    BlockEditorForm.EditAdvancedAnchor(screenEditDTO.ScreenID, screenEditDTO.ItemID);
                }
                else if (method == "addElement")
                {
                    string screenId = data;
                    BlockEditorForm.AddElement(screenId);
                }
                else if (method == "editElement")
                {
                    ScreenEditDTO screenEditDTO = JsonConvert.DeserializeObject<ScreenEditDTO>(data);
                    BlockEditorForm.EditElement(screenEditDTO.ScreenID, screenEditDTO.ItemID);
                }
                else if (method == "deleteElement")
                {
                    ScreenEditDTO screenEditDTO = JsonConvert.DeserializeObject<ScreenEditDTO>(data);
                    BlockEditorForm.DeleteElement(screenEditDTO.ScreenID, screenEditDTO.ItemID);
                }
                else if (method == "addScreen")
                {
                    BlockEditorForm.AddScreen();
                }
                else if (method == "deleteVariableItem")
                {
                    // The payload names both the bucket and the row to remove from it.
                    DeleteVariableItemDTO variableItemDTO = JsonConvert.DeserializeObject<DeleteVariableItemDTO>(data);
                    BlockEditorForm.DeleteVariableItem(variableItemDTO.BucketName, variableItemDTO.RowName);
                }
            }));
        }

        /// <summary>
        /// Copies the four parts of the page's state onto the form, turning Variables back into a
        /// JSON string because the form stores them as text; it is called right before
        /// SaveBlockFile and RunBlocks so those act on this state.
        /// </summary>
        public static void TransformSaveBlocksDTO(SaveBlocksDTO saveBlocksDTO)
        {
            BlockEditorForm.BlocklyCode = saveBlocksDTO.Code;
            BlockEditorForm.ActiveBlockList = saveBlocksDTO.BlockList;
            BlockEditorForm.VariablesJSON = JsonConvert.SerializeObject(saveBlocksDTO.Variables);
            BlockEditorForm.AutomationContextConfig = saveBlocksDTO.AutomationContextConfig;
        }

        /// <summary>
        /// Each page call returns the JSON-encoded result that ExecuteScriptAsync reports for the
        /// script; as with any WebView2 call, it must be made on the UI thread that owns the
        /// control.
        /// </summary>
        public static async Task<string> ClearRunningBlocks()
        {
            string functionToInvoke = "vm.clearRunningBlocks();";
            return await BlockEditorForm.webView.CoreWebView2.ExecuteScriptAsync(functionToInvoke);
        }

        /// <summary>
        /// Bundles the current variable data, the logs and the id of the block being handled into
        /// one object for the page.
        /// </summary>
        public static async Task<string> HandleBlockChange(
            Dictionary<string, Dictionary<string, string>> variableData, 
            IEnumerable<LogDTO> logs,
            string blockId)
        {
            var data = new HandleBlockChangeDTO() 
            {
                VariableData = variableData,
                Logs = logs,
                BlockId = blockId
            };
            
            string json = JsonConvert.SerializeObject(data, Newtonsoft.Json.Formatting.Indented);
            // The serialized JSON is placed directly as the call's argument, which works because a
            // JSON object is also a valid JavaScript expression; indented formatting only adds
            // whitespace.
            string functionToInvoke = $"vm.handleBlockChange({json});";
            return await BlockEditorForm.webView.CoreWebView2.ExecuteScriptAsync(functionToInvoke);
        }

        /// <summary>
        /// Sends all guids in one call so the page can mark every listed block at once; an empty
        /// list still makes the call.
        /// </summary>
        public static async Task<string> SetBlocksWarningText(List<string> blockGuids)
        {
            var setBlocksWarningDTO = new SetBlocksWarningDTO() { BlockGuids = blockGuids };
            string json = JsonConvert.SerializeObject(setBlocksWarningDTO, Newtonsoft.Json.Formatting.Indented);
            string functionToInvoke = $"vm.setBlocksWarningText({json});";
            return await BlockEditorForm.webView.CoreWebView2.ExecuteScriptAsync(functionToInvoke);
        }

        /// <summary>
        /// Clears the warning of a single block, wrapped in an object rather than sent as a bare
        /// string.
        /// </summary>
        public static async Task<string> ClearBlockWarningText(string blockGuid)
        {
            var clearBlockWarningDTO = new ClearBlockWarningDTO() { BlockGuid = blockGuid };
            string json = JsonConvert.SerializeObject(clearBlockWarningDTO, Newtonsoft.Json.Formatting.Indented);
            string functionToInvoke = $"vm.clearBlockWarningText({json});";
            return await BlockEditorForm.webView.CoreWebView2.ExecuteScriptAsync(functionToInvoke);
        }

        /// <summary>
        /// Bundles the appspace, the guids to warn and the context settings so the page updates all
        /// three in one call.
        /// </summary>
        public static async Task<string> UpdateAppspace(AppspaceDTO appspaceDTO, List<string> blockGuidsToWarn, AutomationContextConfig automationContextConfig)
        {
            var updateAppspaceDTO = new UpdateAppspaceDTO() 
            { 
                AppspaceDTO = appspaceDTO, 
                BlockGuids = blockGuidsToWarn, 
                AutomationContextConfig = automationContextConfig
            };
            string json = JsonConvert.SerializeObject(updateAppspaceDTO, Newtonsoft.Json.Formatting.Indented);
            string functionToInvoke = $"vm.updateAppspace({json});";
            return await BlockEditorForm.webView.CoreWebView2.ExecuteScriptAsync(functionToInvoke);
        }

        /// <summary>
        /// Returns a block's parameters to the page together with the already computed flag telling
        /// whether any required parameter is empty, and the block's description.
        /// </summary>
        public static async Task<string> UpdateBlockConfig(BlockConfigParam[] blockConfigParams, bool isAnyRequiredParamsEmpty, string blockGuid, string description)
        {
            var updateBlockConfigDTO = new UpdateBlockConfigDTO()
            {
                BlockConfigParams = blockConfigParams,
                IsAnyRequiredParamsEmpty = isAnyRequiredParamsEmpty,
                BlockGuid = blockGuid,
                Description = description
            };
            string json = JsonConvert.SerializeObject(updateBlockConfigDTO, Newtonsoft.Json.Formatting.Indented);
            string functionToInvoke = $"vm.updateBlockConfig({json});";
            return await BlockEditorForm.webView.CoreWebView2.ExecuteScriptAsync(functionToInvoke);
        }

        /// <summary>
        /// Reverses the save path for an opened file: the stored VariablesJSON string is parsed
        /// back into nested dictionaries so it reaches the page as an object and not as a quoted
        /// string.
        /// </summary>
        public static async Task<string> UpdateBlockEditorForOpenedFile(BlockAsset blockAsset)
        {
            var updateBlockEditorForOpenedFileDTO = new UpdateBlockEditorForOpenedFileDTO() 
            { 
                BlocklyXML = blockAsset.Block.BlocklyXML,
                Variables = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(blockAsset.Block.VariablesJSON),
                AutomationContextConfig = blockAsset.Block.AutomationContextConfig
            };
            
            string json = JsonConvert.SerializeObject(updateBlockEditorForOpenedFileDTO, Newtonsoft.Json.Formatting.Indented);
            string functionToInvoke = $"vm.updateBlockEditorForOpenedFile({json});";
            return await BlockEditorForm.webView.CoreWebView2.ExecuteScriptAsync(functionToInvoke);
        }

        /// <summary>
        /// Clears the page's state for a new file, with no arguments.
        /// </summary>
        public static async Task<string> ResetBlockEditorForNewFile()
        {
            string functionToInvoke = "vm.resetBlockEditorForNewFile();";
            return await BlockEditorForm.webView.CoreWebView2.ExecuteScriptAsync(functionToInvoke);
        }

        /// <summary>
        /// Empties the page's configuration panel, with no arguments.
        /// </summary>
        public static async Task<string> ClearBlockConfigPanel()
        {
            string functionToInvoke = "vm.clearBlockConfigPanel();";
            return await BlockEditorForm.webView.CoreWebView2.ExecuteScriptAsync(functionToInvoke);
        }

        /// <summary>
        /// Sends every block definition in one list; the page function called is
        /// populateBlockDefinitions.
        /// </summary>
        public static async Task<string> PopulateBlocksAndToolbox(List<BlockDefinitionDTO> blockDefinitionDTOs)
        {
            string json = JsonConvert.SerializeObject(blockDefinitionDTOs, Newtonsoft.Json.Formatting.Indented);
            string functionToInvoke = $"vm.populateBlockDefinitions({json});";
            return await BlockEditorForm.webView.CoreWebView2.ExecuteScriptAsync(functionToInvoke);
        }
    }
}
