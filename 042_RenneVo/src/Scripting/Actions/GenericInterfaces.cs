using System;
using System.Collections.Generic;
using RenneVo.DMS;
using System.Windows.Forms;
using System.Diagnostics;
using RenneVo.Logging;
using RenneVo.Extensibility;
using RenneVo.Core;
using System.Security.Principal;
using RenneVo.Scripting.Connectors;



namespace RenneVo.Scripting.Actions
{
    /// <summary>
    /// Log severity for action logging; values start at 1, so a default zero value matches no
    /// member.
    /// </summary>
    public enum LogLevel
    {
        Standard = 1,
        Debug = 2,
        Critical = 3
    }

    /// <summary>
    /// Event handler type used to provide global validation that deals with all or some of the provided edit items.
    /// </summary>
    /// <returns></returns>
    public delegate string EditItemGlobalValidator();

    /// <summary>
    /// Validates one edit item value; when it returns false, message holds the text to show.
    /// </summary>
    public delegate bool EditItemValidator(string value, out string message);

    // This enumeration describes the different automation environments that may be targeted in the production of the build.
    public enum Environments
    {
        Staging,
        Production
    }

    /// <summary>
    /// A selectable entry with a caption; OnSelected runs when it is picked.
    /// </summary>
    public interface IChoice
    {
        string GetCaption();
        void OnSelected();
    }

    /// <summary>
    /// Lets an action supply its starting parameter set.
    /// </summary>
    public interface IHasParameters
    {
        ActionParameter[] GetDefaultParameters();
    }
    
    /// <summary>
    /// Lets an action add menu captions for a context and load whichever caption is chosen.
    /// </summary>
    public interface IHasMenuExtensions
    {
        string[] GetMenuExtensions(IMenuExtensionContext context);
        void LoadMenuExtension(string caption, IMenuExtensionContext context);
    }

    public interface IHasXModelPrompter
    {
        IXModelPrompter GetXModelPrompter(IXModelContext context);
    }


    /// <summary>
    /// A menu extension context that can also create an XModel.
    /// </summary>
    public interface IXModelContext : IMenuExtensionContext
    {
        IXModel CreateXModel();        
    }

    public interface IScreenLinkProvider
    {
        ScreenLink GetScreenLink();
        RegWinInfo RegWinInfo { get; }
    }

    /// <summary>
    /// Form of the payload an action receives: one CSV row, several CSV rows, or a file.
    /// </summary>
    public enum PayloadTypes
	{
		CSVRow,
		CSVRows,
		File
	}

    /// <summary>
    /// Starts an action when a registered window is found; RequiredRegWins names the windows it
    /// depends on.
    /// </summary>
    public interface IStartByRegWin : IActionStarter
    {
        ActionResult StartByRegWin(ActionContext context, RegWinInfo regWin);
        string[] RequiredRegWins { get; }
    }

    public interface IStartByFile : IActionStarter
    {
        /// <summary>
        /// Starts an action for a set of files; requestID ties the run to the request that supplied
        /// them.
        /// </summary>
        ActionResult StartByFile(ActionContext context, string[] filePaths, string requestID);
    }

    public interface IStartByCommandLine : IActionStarter
    {
        ActionResult StartByCommandLine(ActionContext context, string[] commandLineParameters);
    }

    /// <summary>
    /// Starts an action from a mapping; RequiredMappings names the mappings it depends on.
    /// </summary>
    public interface IStartByMapping : IActionStarter
    {
        ActionResult StartByMapping(ActionContext context, MappingInfo mapping);
        string[] RequiredMappings { get; }
    }

    public interface IStartByButtonOnMappingFound : IActionStarter
    {
        ActionResult StartByButtonOnMappingFound(ActionContext context, MappingInfo mapping);
        string[] RequiredMappings { get; }
    }

    public interface IStartByButtonOnRegWinFound : IActionStarter
    {
        ActionResult StartByButtonOnRegWinFound(ActionContext context, RegWinInfo regWin);
        string[] RequiredRegWins { get; }
    }

    /// <summary>
    /// Starts an action from a snaggle operation described by SnaggleInfo.
    /// </summary>
    public interface IStartBySnaggle : IActionStarter
    {
        ActionResult StartBySnaggle(ActionContext context, SnaggleOperation snaggleOperation);

        SnaggleInfo SnaggleInfo { get; }
    }

    /// <summary>
    /// This interface is used to implement the behavior of responding to API request by an external system.
    /// </summary>
    public interface IStartByCloud : IActionStarter
    {
        ActionResult StartByCloud(ActionContext context, CloudContext debContext);
        /// <summary>
        /// Job types this action accepts from cloud requests.
        /// </summary>
        string[] JobTypesSupported { get; }
    }

    public interface IStartByTest : IActionStarter
    {
        ActionResult StartByTest(ActionContext context, ActionTestSimulator simulator);
    }
    
    public interface IStartByOtherAction : IActionStarter
    {
        /// <summary>
        /// Takes and returns nested string dictionaries, so one action can pass data to another
        /// without a shared type.
        /// </summary>
        Dictionary<string, Dictionary<string, string>> StartByOtherAction(ActionContext context, Dictionary<string, Dictionary<string, string>> inputData);
    }

    public interface IStartByUser : IActionStarter
    {
        ActionResult StartByUser(ActionContext context);
        
    }
    
    public interface IStartByAlvaDor : IActionStarter
    {
        ActionResult StartByAlvaDor(ActionContext context, KLContext klContext);
        /// <summary>
        /// Automation ids this action answers for.
        /// </summary>
        Guid[] AutomationsSupported { get; }
    }

    public interface IStartByAlvaDorButton : IActionStarter
    {
        ActionResult StartByAlvaDorButton(ActionContext context, KLButtonContext klButtonContext);
    }

    /// <summary>
    /// This event handler is used to inform a caller of a menu extension that the extended menu choice was clicked by the user.
    /// </summary>
    /// <param name="caption">The caption of the choice that was clicked by the user.</param>
    
    public delegate void MenuExtensionLoader(string caption, IMenuExtensionContext context);


    public enum PrompterLearningType
    {
        /// <summary>
        /// Whether the prompter asks only when the target is not found or on every run.
        /// </summary>
        PromptIfNotFound,
        PromptAlways
    }

    /// <summary>
    /// This event handler is responsible for validating a screen link, allowing the user to determine if the targeted button or targeted offset is appropriate.
    /// </summary>
    /// <param name="properties">The context-sensitive screen link properties.</param>
    /// <returns></returns>
    public delegate bool ScreenLinkValidator(ScreenLinkValidatorProperties properties);

    /// <summary>
    /// This event handler is used by clients to confirm a given text is valid for the Text Type action part.
    /// </summary>
    /// <param name="text">The text the user provided.</param>
    /// <param name="errorMessage">The error message which will be presented if the return value is false.</param>
    /// <returns></returns>
    public delegate bool TextPartValidationDelegate(string text, out string errorMessage);

    // This enumeration describes the various screen location speeds.
    public enum ScreenLocationSpeeds
    {
        /// <summary>
        /// Numeric values scale with slowness: Slow is four times Fast.
        /// </summary>
        Fast = 50, Medium = 100, Slow = 200
    }

    /// <summary>
    /// Defines a method that the toolkit will call while testing validation conditions on 
    /// an action (for example, to trigger automatically starting an action).
    /// 
    /// Returns true if the action should be started, false otherwise.
    /// </summary>
    public delegate bool TestCondition(ActionContext context);
}
