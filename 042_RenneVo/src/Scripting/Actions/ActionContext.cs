/*
 * Exposes to action scripts a single facade over the running ActionEngine: most methods forward to
 * the engine, while others poll for windows, show prompts, highlight screen areas, launch
 * processes and resolve registered appspaces and windows. Parameter reads and writes go to the
 * live action manager when a commander service is running and to a ConfigSimulator otherwise, in
 * both cases keyed by the engine's current action, so an action must be current before they are
 * called. Appspace lookups share a per-context cache so each appspace object maps to one
 * AppspaceInfo. Several members block the calling thread by polling or sleeping, and highlight
 * creation is marshalled onto the UI thread of the first open form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using RenneVo.Core;
using RenneVo.Core.Hilighting;
using RenneVo.Core.HotEvents;
using RenneVo.Extensibility;
using RenneVo.Scripting.Connectors;

namespace RenneVo.Scripting.Actions;

public class ActionContext
{
  private readonly IAppspaceCache _appspaceCache;
  /// <summary>
  /// Maps each appspace object returned by the cache to the AppspaceInfo wrapper built for it, so
  /// repeated lookups through GetAppspace, GetRegisteredAppspaces or GetRegisteredAppspace hand
  /// back the same wrapper instead of building a new one.
  /// </summary>
  private readonly Hashtable _appspaceInfoCache = new();
  private readonly ActionEngine _engine;
  private readonly ConfigSimulator _configSimulator;
  /// <summary>
  /// Holds the helper process started by WaitForScreenDataTransfer; the wait condition reads its
  /// HasExited flag, and the reference stays set after the call returns.
  /// </summary>
  private Process _screenDataTransferProc;

  internal ActionContext(IAppspaceCache appspaceCache, ActionEngine engine)
  {
    _appspaceCache = appspaceCache;
    _engine = engine;
    // The simulator gets the same engine so that parameter access without a running commander
    // service still resolves the engine's current action.
    _configSimulator = new ConfigSimulator(_engine);
  }

  public Dictionary<string, Dictionary<string, string>> RunChainedAction(string fileUrl, Dictionary<string, Dictionary<string, string>> inputData)
  {
    return _engine.RunChainedAction(fileUrl, inputData);
  }
    
  public void ScreenLocationShow(Point p)
  {
    ScreenLocationShow(p.X, p.Y, Color.Red, ScreenLocationSpeeds.Medium);
  }

  public void ActionWindowHide()
  {
    _engine.Hide();
  }

  public void ActionWindowMoveLeft()
  {
    _engine.MoveLeft();
  }

  public void ActionWindowMoveRight()
  {
    _engine.MoveRight();
  }

  public void ActionWindowRestore()
  {
    _engine.Unhide();
  }

  public void ScreenLocationShow(Point p, Color ringColor, ScreenLocationSpeeds speed)
    {
        ScreenLocationShow(p.X, p.Y, ringColor, speed);
    }

  public void ScreenLocationShow(int x, int y, Color ringColor, ScreenLocationSpeeds speed)
  {
    // The speed enum is passed through as its integer value, while the other numeric arguments are
    // fixed for every overload.
    ClickCueForm.ShowIt(new Point(x, y), 6, 6, ringColor, 5, (int)speed);
  }

  public void ScreenLocationShow(IScreenLinkProvider screenLink, Color ringColor, ScreenLocationSpeeds speed)
    {
        // Aims at the centre of the linked rectangle: for a location at (100, 50) sized 40 by 20
        // the ring is shown at (120, 60), with integer division dropping any half pixel.
        var p = new Point(screenLink.GetScreenLink().Location.X + (screenLink.GetScreenLink().Location.Width / 2), screenLink.GetScreenLink().Location.Y + (screenLink.GetScreenLink().Location.Height / 2));
        ScreenLocationShow(p.X, p.Y, ringColor, speed);
    }

  public void ScreenLocationShow(IScreenLinkProvider screenLink)
  {
    var p = new Point(screenLink.GetScreenLink().Location.X + screenLink.GetScreenLink().Location.Width / 2, screenLink.GetScreenLink().Location.Y + screenLink.GetScreenLink().Location.Height / 2);
    ScreenLocationShow(p.X, p.Y, Color.Red, ScreenLocationSpeeds.Medium);
  }

  public long GetTimeSinceMagicButtonClick()
  {
    return CommanderServiceManager.GetMagicButtonClickStopwatchElapsedMilliseconds();
  }

  public ActionPersistedObjectManager PersistedObjectManager => ActionPersistedObjectManager.Current;

  public bool WaitFor(string message, TestCondition condition, TimeSpan timeout)
  {
    // Wraps the delegate as a single custom state and returns only the engine's ConditionTrue
    // flag, dropping the rest of the wait result.
    return _engine.WaitFor(new WaitCondition(message, new ActionStateCustom(condition, "Custom", null), timeout)).ConditionTrue;
  }

  public void PlaySuppressedEvents()
  {
    HotEventManager.SendLastGobbledQueue();
  }

  public string GetParameterValue(string id)
  {
    // With no commander service running, parameters live in the simulator; both paths key them by
    // the engine's current action, which must be set here.
    if (CommanderServiceManager.Current == null)
    {
        return _configSimulator.GetParameterValue(_engine.CurrentAction.Key, id);
    }

    return CommanderServiceManager.Current.ActionManager.GetParameterValue(_engine.CurrentAction.Key, id);
  }

  public void SetParameterValue(string id, string value)
    {
        if (CommanderServiceManager.Current == null)
        {
          
          _configSimulator.SetParameterValue(_engine.CurrentAction.Key, id, value);
        }
        else
        { 
         CommanderServiceManager.Current.ActionManager.SetParameterValue(_engine.CurrentAction.Key, id, value);
        }
    }

  public bool GetParameterValueBoolean(string id, bool defaultValue)
  {
    // Missing or unreadable text falls back to defaultValue, as decided by
    // Utility.BoolStringValidator.
    return Utility.BoolStringValidator(GetParameterValue(id), defaultValue);
  }

  public void ParkingOn()
  {
    // The first call starts the parking requestor and later calls only resume it, which pairs with
    // ParkingOff pausing rather than stopping it.
    if (!(_engine.ParkingRequestor.Started))
    {
      _engine.ParkingRequestor.Start();
    }
    else
    {
      _engine.ParkingRequestor.Resume();
    }
  }

  public void ParkingOff()
  {
    _engine.ParkingRequestor.Pause();
  }

  public IXModel CreateXModel()
  {
    return new XModel();
  }

  public string GetDevAssetFolderPath()
  {
    return AssetManager.Current.GetDevAssetFolderPath();
  }

  public RegWinInfo WaitForFirstRegWin(RegWinInfo[] regWins, int timeoutSeconds)
    {
        // The state tests every candidate window, and on success its Tag holds the one found,
        // which is what gets returned.
        var state = new RegWinFindFirstState(regWins);

        var timer = new Stopwatch();
        timer.Start();
        
        // The do-while checks at least once, so a timeout of zero still gives one test; with 3
        // seconds there are about six checks 500 ms apart before null is returned.
        do
        {
            if (state.TestCondition(this))
            {
                return (RegWinInfo) state.Tag;
            }
            Thread.Sleep(500);

        } while (timer.Elapsed.TotalSeconds < timeoutSeconds);

        return null;
    }

  public bool WaitForRegWin(RegWinInfo regWin, int timeoutSeconds)
    {
        // Any failure while testing, including from the RegWinState constructor, is rethrown as a
        // plain Exception carrying only the prefixed message; the original exception is not
        // attached.
        try
        {
            var state = new RegWinState(regWin);

            var timer = new Stopwatch();
            timer.Start();
        
            do
            {
                if (state.TestCondition(this))
                {
                  // Logged at debug level, using the caption the state resolved for the window it
                  // found.
                  AddToLog($"Found: {state.GetCaption()}", true);
                  return true;
                }
                Thread.Sleep(500);

            } while (timer.Elapsed.TotalSeconds < timeoutSeconds);

            return false;
        }
        catch (Exception ex)
        {
            throw new Exception("WaitForRegWin Exception: " + ex.Message);
        }
    }
    
    internal ActionEngine GetEngine()
    {
        return _engine;
    }
    
    public void ActionTimePause()
    {
        _engine.ActionTimePause();
    }
    
    public void ActionTimeResume()
    {
        _engine.ActionTimeResume();
    }

    #region Embedded Files

    public Stream GetEmbeddedFile(string id)
    {
        return _engine.GetEmbeddedFile(id);
    }

    /**
     * Allows developer to open the embedded folder in windows explorer to inspect files.  This can 
     * be used while debugging actions.
     * #debug#manual#
     */
    public string GetEmbeddedFolderPath()
    {
        return _engine.CurrentAction.EmbeddedFolderPath;
    }
    
    #endregion Embedded Files

    #region Common user prompts

    public void PromptForTextParsing(TextParsingDefinition parser)
    {
        parser.Prompt(_engine);
    }

    public void ShowBalloonTip(string title, string message, ToolTipIcon icon, int msTimeout)
    {
      // Without a commander service the call does nothing and raises no error.
      if (CommanderServiceManager.Current != null)
      {
        // Balloon notifications currently only supported through CommanderService
        CommanderServiceManager.Current.ShowBalloonTip(title, message, icon, msTimeout);
      }
    }

    public object PromptForChoice(object[] choices, string heading, string description)
    {
        var choiceDefinition = new ChoiceDefinition
        {
            Heading = heading,
            Description = description
        };
        foreach (var choice in choices)
        {
            // Each raw object is wrapped in a ChoiceObject, and the form's selection is returned
            // as the untyped object.
            choiceDefinition.AddChoice(new ChoiceObject(choice));
        }

        try
        {
            return ChoiceForm.PromptUser(_engine, choiceDefinition);
        }
        catch (ActionExceptionUserCancelled)
        {
            // Cancelling in the form calls AbortNow on the engine and then returns null.
            _engine.AbortNow();
            return null;
        }
        
    }
    
    public IChoice PromptForChoice(IChoice[] choices, string heading, string description)
    {
        var choiceDefinition = new ChoiceDefinition
        {
            Heading = heading,
            Description = description
        };
        foreach (var choice in choices)
        {
            // Unlike the object[] overload, the choices are added directly without wrapping.
            choiceDefinition.AddChoice(choice);
        }

        try
        {
            return ChoiceForm.PromptUser(_engine, choiceDefinition);
        }
        catch (ActionExceptionUserCancelled)
        {
            _engine.AbortNow();
            return null;
        }
        
    }

    public string PromptForChoice(string[] choices, string heading, string description)
    {
        // Allow developer to call with string[] input but handle internally as ChoiceObject
        var choiceDefinition = new ChoiceDefinition
        {
            Heading = heading,
            Description = description
        };
        foreach (var choice in choices)
        {
            choiceDefinition.AddChoice(choice);
        }

        // This overload goes through the ChoiceDefinition overload, which rejects an empty array
        // and returns the caption of the selection.
        return PromptForChoice(choiceDefinition);
    }

    public string PromptForChoice(ChoiceDefinition choiceDefinition)
    {
        // Both checks run before any form opens; an empty choices array raises an ActionException
        // rather than showing an empty list.
        if (choiceDefinition == null)
        {
            throw new ActionException("PromptForChoice requires a non-null ChoiceDefinition");
        }
        if (choiceDefinition.Choices.Length == 0)
        {
            throw new ActionException("PromptForChoice requires at least one choice");
        }

        try
        {
            var selectedChoice = ChoiceForm.PromptUser(_engine, choiceDefinition);
            // The selection is also stored on the definition, so callers holding it can read the
            // chosen object and not just its caption.
            choiceDefinition.SelectedChoice = selectedChoice;
            return selectedChoice != null ? selectedChoice.GetCaption() : null;    
        }
        catch (ActionExceptionUserCancelled)
        {
            _engine.AbortNow();
            return null;
        }
        
    }

    public DialogResult PromptForCustom(UserControl control, string heading, bool pauseAll)
    {
        // Defaults topMost to true.
        return PromptForCustom(control, heading, pauseAll, true);
    }
    
    public DialogResult PromptForCustom(UserControl control, string heading, bool pauseAll, bool topMost)
    {
        var customForm = new CustomForm();
        return customForm.PromptUser(_engine, control, heading, pauseAll, topMost);
    }

    public DialogResult PromptForEdit(EditItem[] items, string heading, string description)
    {
        // Defaults to no global validator, normal width and pausing everything while the prompt is
        // open.
        return PromptForEdit(items, heading, description, null, false, true);
    }
    
    public DialogResult PromptForEdit(EditItem[] items, string heading, string description, EditItemGlobalValidator globalValidator, bool extraWidth, bool pauseAll)
    {
        var control = new EditItemPrompterControl();
        // The control gets its items and validator before being hosted in the custom form.
        control.SetData(description, items, extraWidth, globalValidator);
        return PromptForCustom(control, heading, pauseAll);
    }

    public void PromptForMessageBox(string message)
    {
        PromptForMessageBox(message, null, MessageBoxButtons.OK, false);
    }
    
    public bool WaitForScreenDataTransfer(string screenData, int timeoutInSeconds, bool visible)
    {
        // Just in case there is a support bot running - we only want to wait 20 seconds.
        timeoutInSeconds = timeoutInSeconds > 20 ? 20 : timeoutInSeconds;
        // The helper receives two arguments, the word visible or invisible and then the quoted,
        // escaped screen data; by this point a requested timeout of 60 has already been cut to 20.
        var visibility = visible ? "visible" : "invisible";
        var args = $"{visibility} \"{EscapeArgument(screenData)}\"";
        
        // The process reference is kept in the field because the wait condition polls it.
        _screenDataTransferProc = Process.Start(Path.Combine(Application.StartupPath, "RenneVo.ScreenDataTransfer.exe"), args);
        // Pauses one second before the engine starts polling HasExited.
        Sleep(1000);
        // Success means only that the helper process exited within the timeout; its exit code is
        // not checked.
        if (WaitFor(null!, WaitForScreenDataTransferCondition, TimeSpan.FromSeconds(timeoutInSeconds)))
        {
            return true;
        }

        try
        {
            _screenDataTransferProc?.Kill();  // Just in case someone took care of it for us
            return false;   
        }
        catch (Exception)
        {
            // Any exception from Kill is swallowed and the result is still false.
            return false;        
        }
        
    }

    private static string EscapeArgument(string value)
    {
        // Null or empty input becomes an empty string, so the caller passes a pair of empty
        // quotes.
        if (string.IsNullOrEmpty(value))
        {
            return string.Empty;
        }

        // Follows the Windows command-line rule that backslashes are literal unless they precede a
        // quote: each run of backslashes before a quote is doubled and the quote escaped, so a\"b
        // becomes a\\\"b.
        var escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
        // Trailing backslashes are doubled so they don't escape the closing quote added by the
        // caller; C:\dir\ becomes C:\dir\\.
        return Regex.Replace(escaped, @"(\\+)$", @"$1$1");
    }

    private bool WaitForScreenDataTransferCondition(ActionContext context)
    {
        // Reads the field set by WaitForScreenDataTransfer, so it is only meaningful during that
        // wait.
        return _screenDataTransferProc.HasExited;
    }

    public DialogResult PromptForMessageBox(string message, string heading, MessageBoxButtons buttons, bool pauseAll)
    {
        // The heading falls back to Action Message when null, which the one-argument overload
        // always passes.
        var showTextDefinition = new ShowTextDefinition(message)
        {
            AllowEdit = false,
            Heading = heading ?? "Action Message",
            MultiLine = true,
            AutoSize = true,
            WordWrap = true,
            TextCentered = true,
            ShowDescription = false,
            ShowTextAsLabel = true,
            TopMost = true
        };

        // pauseAll additionally suspends parking and the screen curtain while the message is
        // shown.
        if (pauseAll)
        {
            showTextDefinition.ParkingPause = true;
            showTextDefinition.ScreenCurtainPause = true;
        }
  
        // Values not listed here leave the button captions as ShowTextDefinition sets them.
        switch (buttons)
        {
            case MessageBoxButtons.OK:
                showTextDefinition.Button1.Text = "Continue";
                break;
            case MessageBoxButtons.OKCancel:
                showTextDefinition.Button1.Text = "Continue"; 
                showTextDefinition.Button2.Text = "Cancel";
                break;
            case MessageBoxButtons.AbortRetryIgnore:
                showTextDefinition.Button1.Text = "Abort"; 
                showTextDefinition.Button2.Text = "Retry";
                showTextDefinition.Button3.Text = "Ignore";
                break;
            case MessageBoxButtons.RetryCancel:
                showTextDefinition.Button1.Text = "Retry"; 
                showTextDefinition.Button2.Text = "Cancel";
                break;
            case MessageBoxButtons.YesNo:
                showTextDefinition.Button1.Text = "Yes"; 
                showTextDefinition.Button2.Text = "No";
                break;
            case MessageBoxButtons.YesNoCancel:
                showTextDefinition.Button1.Text = "Yes"; 
                showTextDefinition.Button2.Text = "No";
                showTextDefinition.Button3.Text = "Cancel";
                break;
        }

        var result = PromptForShowText(showTextDefinition);
        // Maps the caption of the clicked button back to a DialogResult; Continue stands for OK,
        // and anything else, such as null, gives None.
        switch (result)
        {
            case "Continue":
                return DialogResult.OK;
            case "Cancel":
                return DialogResult.Cancel;
            case "Abort":
                return DialogResult.Abort;
            case "Ignore":
                return DialogResult.Ignore;
            case "No":
                return DialogResult.No;
            case "Retry":
                return DialogResult.Retry;
            case "Yes":
                return DialogResult.Yes;
            default:
                return DialogResult.None;
        }
    }

    public bool PromptForCondition(TestCondition condition, string message, string title, bool autoContinue, bool allowCancel, bool textCentered)
    {
        // A null delegate is rejected before any window is built.
        if (condition == null)
        {
            throw new Exception("PromptForCondition requires a non-null TestCondition delegate");
        }
        
        var showTextDefinition = new ShowTextDefinition(message)
        {
            AllowEdit = false,
            Heading = title,
            MultiLine = true,
            AutoSize = true,
            WordWrap = true,
            TextCentered = textCentered,
            ShowDescription = false,
            ShowTextAsLabel = true,
        };

        // Button2 is bound to the condition; with autoContinue it is labelled Waiting... and
        // AutoSelect is set, and without it the user presses Continue.
        showTextDefinition.Button2.Text =  autoContinue ? "Waiting..." : "Continue";
        showTextDefinition.Button2.Condition = condition;
        showTextDefinition.Button2.AutoSelect = autoContinue;

        // Button1 gets the Cancel caption only when allowCancel is set; otherwise its text is
        // null.
        showTextDefinition.Button1.Text = allowCancel ? "Cancel" : null;
        showTextDefinition.ParkingPause = true;
        showTextDefinition.ScreenCurtainPause = true;
        
        showTextDefinition.TopMost = true;
        
        var result = PromptForShowText(showTextDefinition);
        // Every outcome other than the Cancel caption counts as success, including a null result.
        return result != "Cancel";
    }

    public bool PromptForRegWin(RegWinInfo rw, string message)
    {
        return PromptForRegWin(rw, message, "User Assistance Required", false, false);
    }

    public bool PromptForRegWin(RegWinInfo rw, string message, string title, bool autoContinue, bool allowCancel)
    {
        return PromptForRegWin(rw, message, title, autoContinue, allowCancel, true);
    }
    
    public bool PromptForRegWin(RegWinInfo rw, string message, string title, bool autoContinue, bool allowCancel, bool textCentered)
    {
        if (rw == null)
        {
            throw new Exception("PromptForRegWin requires a non-null RegWinInfo object");
        }
        
        // An already available window skips the prompt entirely and returns true.
        if (rw.IsAvailable)
        {
            return true;
        }
        
        var state = new RegWinState(rw);
        // The window state's TestCondition becomes the continue-button condition.
        return PromptForCondition(state.TestCondition, message, title, autoContinue, allowCancel, textCentered);
    }

    public string PromptForFile(string message, string title, string filter, string initialDirectory, bool autoBrowse)
    {
        // autoBrowse reaches the control as AutoSelect, and the prompt always runs with pauseAll
        // set.
        var control = new PromptForFileControl
        {
            Message = message,
            Title = title,
            Filter = filter,
            AutoSelect = autoBrowse,
            InitialDirectory = initialDirectory
        };

        var result = PromptForCustom(control, title, true);
        // FileName is read only after OK; any other result returns null.
        return result == DialogResult.OK ? control.FileName : null;
    }
    
    public string[] PromptForFiles(string message, string title, string filter, string initialDirectory, bool autoSelect)
    {
        var control = new PromptForFileControl
        {
            Message = message,
            Title = title,
            Filter = filter,
            AutoSelect = autoSelect,
            InitialDirectory = initialDirectory,
            Multiselect = true
        };
        
        var result = PromptForCustom(control, title, true);
        // Any result other than OK gives an empty array, never null.
        return result == DialogResult.OK ? control.FileNames : Array.Empty<string>();
    }
    
    public string PromptForShowText(ShowTextDefinition showTextDefinition)
    {
        return ShowTextForm.PromptUser(this, showTextDefinition);
    }

    public ScreenLink PromptForScreenLink(string heading, string message, RegWinInfo targetRegWin, AccessibleRole role)
    {
        // The role is turned into a validator delegate and handled by the validator overload.
        var validator = new PromptScreenLinkState.RoleValidator(role);
        return PromptForScreenLink(heading, message, targetRegWin, validator.ScreenLinkValidator);
    }

    public ScreenLink PromptForScreenLink(string heading, string message, RegWinInfo targetRegWin, ScreenLinkValidator screenLinkValidator)
    {
        var state = new PromptScreenLinkState();
        state.Header = heading;
        state.Validator = screenLinkValidator;
        state.Rwi = targetRegWin;
        state.Message = message;
        
        var waitCondition = new WaitCondition();
        waitCondition.AddState(state);
        // The wait uses a zero timeout, and the state supplies both the prompt text and the chosen
        // link.
        waitCondition.Timeout = TimeSpan.Zero;
        
        // Null is returned unless the engine reports the condition true.
        if (_engine.WaitFor(waitCondition).ConditionTrue)
        {
            return state.SelectedScreenLink;
        }

        return null;
    }

    public HilighterInfo Hilight(IScreenLinkProvider screenLinkProvider, Color c, bool closeOnMouseOrKey, 
        double autoCloseMS)
    {
        return Hilight(screenLinkProvider.GetScreenLink(), c, closeOnMouseOrKey, autoCloseMS);
    }

    public HilighterInfo Hilight(ScreenLink screenLink, Color c, bool closeOnMouseOrKey, double autoCloseMS)
    {
        return Hilight(screenLink.Location, c, closeOnMouseOrKey, autoCloseMS);
    }

    public HilighterInfo Hilight(Rectangle[] rects, Color c, bool closeOnMouseOrKey, double autoCloseMS)
    {
        HilighterInfo hilighterInfo = null;
        // Application.OpenForms[0] serves as the UI-thread anchor, so at least one form must be
        // open; Invoke blocks until the delegate runs, so the captured local holds the result when
        // it is returned.
        if (Application.OpenForms[0].InvokeRequired)
        {
            Application.OpenForms[0].Invoke(new MethodInvoker(() =>
            {
                hilighterInfo = new HilighterInfo(Hilighter.Create(rects, c, closeOnMouseOrKey, autoCloseMS));
            }));
        } else {
            hilighterInfo = new HilighterInfo(Hilighter.Create(rects, c, closeOnMouseOrKey, autoCloseMS));
        }
        return hilighterInfo;
    }

    public HilighterInfo Hilight(Rectangle screenRectangle, Color c, bool closeOnMouseOrKey, double autoCloseMS)
    {
        HilighterInfo hilighterInfo = null;
        // Same marshalling as the array overload, delegating the creation to _Hilight.
        if (Application.OpenForms[0].InvokeRequired)
        {
            Application.OpenForms[0].Invoke(new MethodInvoker(() =>
            {
                hilighterInfo = _Hilight(screenRectangle, c, closeOnMouseOrKey, autoCloseMS);
            }));
        } else {
            hilighterInfo = _Hilight(screenRectangle, c, closeOnMouseOrKey, autoCloseMS);
        }
        return hilighterInfo;
    }

    private HilighterInfo _Hilight(Rectangle screenRectangle, Color c, bool closeOnMouseOrKey, double autoCloseMS)
    {
        // The null and false arguments are fixed for single-rectangle highlights.
        return new HilighterInfo(Hilighter.Create(screenRectangle, c, null, false, closeOnMouseOrKey, autoCloseMS));
    }

    public AppspaceInfo GetAppspace(string url)
    {
      // Logs a download notice only when the URL is not yet in the appspace cache.
      if (!_appspaceCache.IsCached(url))
      {
        _engine.AddToLog($"Downloading appspace from {url}", true, false);
      }

      var appspace = _appspaceCache.GetAppspace(url);
        // Wrappers are reused per appspace object, so two URLs resolving to the same object share
        // one AppspaceInfo.
        if (_appspaceInfoCache.ContainsKey(appspace))
        {
            return (AppspaceInfo) _appspaceInfoCache[appspace];
        }

        var appspaceInfo = new AppspaceInfo(appspace, this);
        _appspaceInfoCache.Add(appspace, appspaceInfo);

        return appspaceInfo;
    }

    public AppspaceInfo[] GetRegisteredAppspaces()
    {
      var result = new List<AppspaceInfo>();

      // Each registered appspace gets a wrapper, created and cached the first time it is seen.
      foreach (var appspace in _appspaceCache.GetAppspaces())
      {
        if (_appspaceInfoCache.ContainsKey(appspace))
        {
          result.Add((AppspaceInfo) _appspaceInfoCache[appspace]);
        }
        else
        {
          var appspaceInfo = new AppspaceInfo(appspace, this);
          _appspaceInfoCache.Add(appspace, appspaceInfo);
          result.Add(appspaceInfo);
        }
      }

      return result.ToArray();
    }

    public AppspaceInfo GetRegisteredAppspace(string appspaceKey)
    {
        try
        {
            foreach (var appspace in _appspaceCache.GetAppspaces())
            {
                // Keys are compared case-insensitively by lowering both sides; a null appspaceKey
                // throws here.
                if (appspace.Key.ToLower() == appspaceKey.ToLower())
                {

                    if (_appspaceInfoCache.ContainsKey(appspace))
                    {
                        return (AppspaceInfo) _appspaceInfoCache[appspace];
                    }

                    var appspaceInfo = new AppspaceInfo(appspace, this);
                    _appspaceInfoCache.Add(appspace, appspaceInfo);

                    return appspaceInfo;
                }
            }
            throw new ArgumentOutOfRangeException("Appspace is not registered" + appspaceKey);
        }
        catch (Exception)
        {
            // Both a missing key and any exception in the loop, including one from a null key,
            // surface as ArgumentOutOfRangeException.
            throw new ArgumentOutOfRangeException("Appspace is not registered" + appspaceKey);
        }
    }

    public RegWinInfo GetRegisteredRegWin(string regWinKey)
    {
        if (regWinKey == null)
        {
            throw new ArgumentNullException("RegWinKey cannot be null");
        }
        // Splits at the last slash, so apps/main/Login gives appspace apps/main and window Login;
        // a key without a slash makes Substring throw ArgumentOutOfRangeException here, outside
        // the try.
        var appspaceKey = regWinKey.Substring(0, regWinKey.LastIndexOf("/"));
        try
        {
            // Any failure in the lookup is reported as a plain Exception naming the full key.
            return GetRegisteredAppspace(appspaceKey).GetRegWin(regWinKey.Substring(regWinKey.LastIndexOf("/") + 1));
        }
        catch (Exception)
        {
            throw new Exception("Cannot find registered RegWin: " + regWinKey);
        }
    }

    public AccessibleObjectInfo GetAccessibleObject(IntPtr handle)
    {
        return AccessibleObjectInfo.Create(handle);
    }

    public AccessibleObjectInfo GetAccessibleObject(Point screenPoint)
    {
        return AccessibleObjectInfo.Create(screenPoint);
    }

    #endregion Common user prompts

    #region ScreenCurtain Utility Methods
    /**
     * Temporarily pauses the screen curtain and allows the developer to
     * interact with the application screen.
     * 
     * If the screen curtain is hidden, then no screen curtain will be shown when Resume is called.
     * When using Ratchet in playback mode, this method can be used when recording.
     * This method can also be called without the Go button being pressed.<br/>
     * <br/>
     * Refer to ScreenCurtainResume()
     */
    public void ScreenCurtainPause()
    {
        _engine.ScreenCurtainPause();
    }
    
    /**
     * Resumes the screen curtain execution. 
     */
    public void ScreenCurtainResume()
    {
        _engine.ScreenCurtainResume();
    }

    /**
     * Changes the Screen Curain message.
     * 
     * #example#ScreenCurtainShow("Working on it!")#
     */
    public void ScreenCurtainShow(string message)
    {
        _engine.ScreenCurtainShow(message);
    }

    /**
     * Changes the Screen Curain message.
     * 
     * #example#ScreenCurtainShow("Working on it!")#
     */
    public void ScreenCurtainShow(string message, Font font, Color color, bool fadeIn, double opacity)
    {
        _engine.ScreenCurtainShow(message, font, color, fadeIn, opacity);
    }

    /**
     * Hides the screen curtain. 
     */
    public void ScreenCurtainHide()
    {
        _engine.ScreenCurtainHide();
    }

    #endregion ScreenCurtain Utility Methods

    #region Action Logging

    /**
     * Displays the message to the ACTION form and Status form.
     * #example#ShowMessage("Going to run now");#
     */
    public void ShowMessage(string message)
    {
        // Passes -1 for percent complete and, further down, for countDown; the two-argument path
        // logs by default.
        ShowMessage(message, -1);
    }

    public void ShowMessage(string message, int pctComplete)
    {
        ShowMessage(message, pctComplete, true);
    }

    public void ShowMessage(string message, int pctComplete, bool logIt)
    {
        ShowMessage(message, pctComplete, logIt, -1);
    }
    

    public void ShowMessage(string message, int pctComplete, bool logIt, int countDown)
    {
        // The fourth engine argument is fixed to false for every ShowMessage overload.
        _engine.ShowMessage(message, pctComplete, logIt, false, countDown);
    }

    /**
     * Displays the message to the ACTION form and Status form.
     * #example#AddToLog("Last operation successful");#
     */
    public void AddToLog(string message)
    {
        AddToLog(message, false);
    }

    /**
     * Displays a message to the ACTION form and Status form.
     * 
     * If the developer elects the message is debug level, it will be suppressed
     * in all ReleaseMode (Debug/Release - not Typical).
     *  
     * Messages flow to the event log subject to the log level set by the administrator.  The expert will optionally send screenshots to the event log when an exception occurs.
     * #example#AddToLog("Count: \" + intCount.ToString());#
     */
    public void AddToLog(string message, bool debug)
    {
        // The debug flag becomes the engine's verbose argument, with no screenshot.
        _engine.AddToLog(message, debug, false);
    }

    /**
     * Displays a message to the ACTION form and Status form.
     * 
     * If the developer elects the message is debug level, it will be suppressed
     * in all ReleaseMode (Debug/Release - not Typical).
     *  
     * Messages flow to the event log subject to the log level set by the administrator.  The expert will optionally send screenshots to the event log when an exception occurs.
     * #example#AddToLog("Count: \" + intCount.ToString());#
     */
    public void AddToLog(string message, bool verbose, bool includeScreenshot)
    {
        _engine.AddToLog(message, verbose, includeScreenshot);
    }

    /**
     * Displays a message to the ACTION form and Status form.
     * 
     * If the developer elects the message is debug level, it will be suppressed
     * in all ReleaseMode (Debug/Release - not Typical).
     *  
     * Messages flow to the event log subject to the log level set by the administrator.  The expert will optionally send screenshots to the event log when an exception occurs.
     * #example#AddToLog("Count: \" + intCount.ToString());#
     */
    public void AddToLog(string message, LogLevel level, bool includeScreenshot)
    {
        _engine.AddToLog(message, level, includeScreenshot);
    }

    public void DebuggingStepForBlockEditor(string blockId, Dictionary<string, Dictionary<string, string>> variableData)
    {
      // KeepWaiting starts true, and the engine's handler must clear it, possibly from another
      // thread, to let the step continue.
      var eventArgs = new ActionEngine.BlockChangeEventArgs() {BlockId = blockId, VariableData = variableData, KeepWaiting = true};
      _engine.DebuggingStepForBlockEditor(eventArgs);
      // Blocks the action thread in 100 ms steps until the flag is cleared, with no timeout.
      while (eventArgs.KeepWaiting)
      {
        Task.Delay(100).GetAwaiter().GetResult();
      }
    }
    #endregion

    #region Supporting Methods

    public LaunchHandle Launch(string fileName, string args, Point location, Size size)
    {
        return Launch(fileName, args, ProcessWindowStyle.Normal, location, size);
    }

    public LaunchHandle Launch(string fileName, string args, ProcessWindowStyle windowStyle)
    {
        // Passing empty location and size means the window is never repositioned.
        return Launch(fileName, args, windowStyle, System.Drawing.Point.Empty, Size.Empty);
    }

    public LaunchHandle Launch(string fileName, string args)
    {
        return Launch(fileName, args, ProcessWindowStyle.Normal, System.Drawing.Point.Empty, Size.Empty);
    }
    
    private LaunchHandle Launch(string fileName, string args, ProcessWindowStyle windowStyle, Point location, Size size)
    {
        return _Launch(fileName, args, windowStyle, location, size);
    }
    
    /// <summary>
    /// Sets the window location and size
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="args"></param>
    /// <param name="windowStyle"></param>
    /// <param name="location">Leave Point.Empty to not set</param>
    /// <param name="size">Leave Size.Empty to not set</param>
    /// <returns></returns>
    public static LaunchHandle _Launch(string fileName, string args, ProcessWindowStyle windowStyle, Point location, Size size)
    {
        // Shell execution lets fileName be a document or URL as well as an executable; when
        // Process.Start starts no new process it returns null, which becomes a null handle.
        var proc = Process.Start(new ProcessStartInfo { FileName = fileName, Arguments = args, WindowStyle = windowStyle, UseShellExecute = true  });
        if (proc == null)
        {
            return null;
        }

        try
        {
            // Waits up to four seconds for the new process to reach an idle message loop before
            // its main window is looked up.
            proc.WaitForInputIdle(4000);
        }
        catch (InvalidOperationException)
        {
            // The process has no graphical interface, so there is no idle state to wait for.
        }
        // When no main window exists yet, the process handle is used in place of a window handle.
        var win = new Win32Window(proc.MainWindowHandle != IntPtr.Zero ? proc.MainWindowHandle : proc.Handle);
      
        // If not minimized or maximized, then set (move or size) the window as requested
        if (windowStyle == ProcessWindowStyle.Normal && location != Point.Empty && size != Size.Empty)
        {
            // Only runs for Normal style with both location and size non-empty.
            win.SetWindowPosition(location, size);
        }

        return new LaunchHandle(proc);
    }
    
    public string GetSamplesFolder()
    {
        // Samples is expected under the application's startup folder.
        return $"{Application.StartupPath}\\Samples";
    }
    
    public void Sleep(TimeSpan duration)
    {
        // The duration is truncated to whole milliseconds by the int cast.
        Sleep((int)duration.TotalMilliseconds);
    }

    public void Sleep(int durationMS)
    {
        // Blocks the calling thread for the full duration.
        Thread.Sleep(durationMS);
    }
    #endregion
}
