/*
 * Hosts a script editor for one action at a time and handles loading, creating, saving, closing
 * and test-running that action through AssetManager.Current. Init runs from the Load handler: it
 * prepares the asset manager, license and options, and checks permission. It then wires the
 * editor's buttons and events and opens a restart file or the files named on the command line.
 * CurrentAsset and CurrentAction are always assigned together, asset first, and the CurrentAction
 * setter pushes the script into the editor and refreshes the menus. IsDirty is stored in the
 * editor itself, and every operation that replaces or closes the document first calls
 * DirtyCheckCancellation, which may save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RenneVo.ActionEditor.Properties;
using RenneVo.BlockEditor;
using RenneVo.Core;
using RenneVo.Core.MacroEditor;
using RenneVo.Core.Scripting;
using RenneVo.ScriptEditor;
using Action = RenneVo.Core.Action;
using Application = System.Windows.Forms.Application;

namespace RenneVo.ActionEditor
{
	public partial class ActionEditorForm : Form
	{
		/// <summary>
		/// Created in Init only after initialization succeeds; holds recently opened URLs under the
		/// "MRUActions" key and is saved when the form closes.
		/// </summary>
		private MRUFileList		_mru;
		/// <summary>
		/// One cache shared by every test run; the Appspace Caching menu toggles it and
		/// ExecuteAction resets its appspaces before each run.
		/// </summary>
		private readonly 		AppspaceCache _appspaceCache = new AppspaceCache();
		
		protected ActionAsset CurrentAsset { get; set; }

		public ActionEditorForm()
		{
			InitializeComponent();
		}
		
		private void ScriptEditorControl1_NewRequested(object sender, EventArgs e)
		{
			FileNew();
		}

		private void ScriptEditorControl1_OpenRequested(object sender, EventArgs e)
		{
			FileOpen();
		}

		private void ScriptEditorControl1_SaveRequested(object sender, EventArgs e)
		{
			// Requests are ignored when nothing is loaded; read-only assets go through Save As
			// because SetEnabledState disables plain Save for them.
			if (CurrentAsset == null) return;
			if (CurrentAsset.ReadOnly) FileSaveAs();
			else FileSave();
		}
		
		/// <summary>
		/// Test-runs the current action, which must expose StartByTest. It saves first, ignoring
		/// the result, so the run uses whatever the asset holds. AutoStart and AutoClose both
		/// follow Runtime.HideActionWindow, while HideActionWindow and SkipActionSounds come from
		/// the action itself.
		/// </summary>
		private void ExecuteAction(object sender, EventArgs e)
		{
			if (CurrentAction.StartByTest == null)
			{
				MessageBox.Show(this,
					"Running from Action Editor requires a IStartByTest interface",
					"Action Execute Error");
				return;
			}
			
			FileSave();
			_appspaceCache.ResetAppspaces();
			var engine = new ActionEngine(CurrentAction);
			var executionParameters = new ActionEngine.ExecutionParameters();
			executionParameters.AppspaceCache = _appspaceCache;
			executionParameters.AutoStart = CurrentAction.Runtime.HideActionWindow;
			executionParameters.AutoClose = CurrentAction.Runtime.HideActionWindow;
			executionParameters.HideActionWindow = CurrentAction.HideActionWindow;
			executionParameters.SkipActionSounds = CurrentAction.SkipActionSounds;
			engine.ExecuteByTest(CurrentAction, executionParameters, null);
		}

		private void LoadMacroEditor(object sender, EventArgs e)
		{
			// The macro editor starts with empty text, and a non-empty result goes to the
			// clipboard as text rather than into the script.
			var res = MacroEditorForm.Edit("", new MTEActionEditor());
			if (!string.IsNullOrEmpty(res))
				Clipboard.SetData(DataFormats.StringFormat, res);
		}

		#region MENU EVENTS -------------------------------------------------------------------------
		
		private void mnuFileNew_Click(object sender, EventArgs e)
		{
			// Lets the menu close and repaint before a prompt or file dialog may open.
			Application.DoEvents();
			FileNew();
		}

		private void mnuFileOpen_Click(object sender, EventArgs e)
		{
			Application.DoEvents();
			FileOpen();
		}

		private void mnuFileSaveAs_Click(object sender, EventArgs e)
		{
			Application.DoEvents();
			FileSaveAs();
		}

		private void mnuFileSave_Click(object sender, EventArgs e)
		{
			Application.DoEvents();
			FileSave();
		}

		private void mnuFileExit_Click(object sender, EventArgs e)
		{
			FileExit();
		}

		private void mnuHelpHelp_Click(object sender, EventArgs e)
		{
			HelpHelp();
		}


		private void mnuHelpAbout_Click(object sender, EventArgs e)
		{
			HelpAbout();
		}
		#endregion -----------------------------------------------------------------------------------
		
		private void HelpAbout()
		{
			HelpAboutForm dlg = new HelpAboutForm();
			dlg.ShowDialog(this);
		}

		private void HelpHelp()
		{
			// The help address from the asset manager is passed to Process as a file name, so the
			// shell picks the program that opens it.
			Process process = new Process();
			process.StartInfo.FileName = AssetManager.Current.ActionEditorHelpURL;
			process.Start();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			try
			{
				// Cancelling the save prompt, or a failed save, keeps the form open.
				if (DirtyCheckCancellation())
				{
					e.Cancel = true;
					return;
				}
				
				_mru.Save();
				AssetManager.Current.Close();
			}
			catch (Exception)
			{
				// If any step throws, the method returns without calling the base handler.
				return;
			}
			base.OnFormClosing(e);
		}

		#region FILE --------------------------------------------------------------------------------
		private void FileNew()
		{
			if (DirtyCheckCancellation()) return;
			var templateURL = ActionTemplateSelectorForm.SelectTemplate(this);
			// A null result means the user cancelled the template choice, and nothing else
			// happens.
			if (templateURL == null) return;
			try
			{																		 
				ActionAsset asset = AssetManager.Current.PromptForNewActionAsset();
				if (asset != null)
				{
					CurrentAsset = asset;
					CurrentAction = asset.Action;
					// A new action whose code already names IStartByAlvaDor gets the JSON DLL
					// embedded at once.
					AddNewtonsoftAsOtherReferenceIfNeeded();
					SetTitlebarText();
					scriptEditorControl1.Focus();
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "Asset Provider Error");
			}
		}

		public void Init()
		{
		    string restartURL;

			try
			{
				// These three must run before the permission check, which asks the provider set up
				// by AssetManager.Init.
				AssetManager.Init();
                RxLicense.Init();
                CommanderOptions.Init();

                // Holding the suppress key skips the permission check.
                if (!SuppressKey.IsPressed)
				{
					var permits = AssetManager.Current.Provider.IsActionEditorPermitted();
					if (!permits)
					{
						MessageBox.Show("Sorry, you need developer access to perform this function.", "Access Denied");
						Close();

						return;
					}
				}
				AssetManager.Ready();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "Asset Provider Error");
				Close();
				return;
			}
			_mru = new MRUFileList("MRUActions");
			Text = AssetManager.Current.ProductSuiteDevShortName + " Action Editor";
			// Disabled until an action is loaded; the CurrentAction setter enables it again.
			scriptEditorControl1.Enabled = false;
			scriptEditorControl1.AddButton(new EditorButtonEnabledAlways(Resources.Keyboard, "Macro Editor", LoadMacroEditor));
			scriptEditorControl1.AddButton(new EditorButtonEnabledWhenValid(Resources.Interface, "Add StartBy Interface", AddStartBy));
			scriptEditorControl1.AddButton(new EditorButtonEnabledAlways(Resources.SampleCodeLib, "Sample Code Library", LoadSampleCodeEditor));
			scriptEditorControl1.AddButton(new EditorButtonEnabledWhenValid(Resources.Run, "Execute", ExecuteAction));
			scriptEditorControl1.SaveRequested += ScriptEditorControl1_SaveRequested;
			scriptEditorControl1.OpenRequested += ScriptEditorControl1_OpenRequested;
			scriptEditorControl1.NewRequested += ScriptEditorControl1_NewRequested;

			SetEnabledState();
			scriptEditorControl1.Focus();

			// Restart stores the asset URL here; it is cleared after opening so a later launch
			// does not reopen it, and command-line arguments are skipped in that case.
			restartURL = Environment.GetEnvironmentVariable("RXAERestartFile", EnvironmentVariableTarget.User);
			if (!String.IsNullOrEmpty(restartURL))
			{
				FileOpen(restartURL, true);
				Environment.SetEnvironmentVariable("RXAERestartFile", null, EnvironmentVariableTarget.User);
			}
			else
			{
				var args = Environment.GetCommandLineArgs();
				// Index 0 is the program's own path.
				for (int i = 1; i < args.Length; i++)
				{
					var arg = args[i];
					if (arg.EndsWith("-ref"))
					{
						try
						{
							arg = File.ReadAllText(arg);
						}
						catch 
						{ }
					}
					else if (arg.StartsWith("autoload:", StringComparison.CurrentCultureIgnoreCase))
					{
						arg = arg.Replace("autoload:", "");
					}
					else if (!arg.StartsWith("file://", StringComparison.CurrentCultureIgnoreCase))
					{
						arg = "file://" + arg;
					}																									   

					try
					{
						// Each argument is looked up and opened in turn, so the last one that
						// loads stays open; failures are silently skipped.
						var asset = AssetManager.Current.GetActionAsset(arg);
						if (asset != null)
						{
							FileOpen(asset.URL, true);
						}
					}
					catch (Exception)
					{
					}
				}
			}
		}

		private void LoadSampleCodeEditor(object sender, EventArgs e)
		{
			string ieLoc = @"C:\Program Files (x86)\Internet Explorer\iexplore.exe";
			string ieLoc32Bit = @"C:\Program Files\Internet Explorer\iexplore.exe";
			string appLoc = @"https://downloads.example/samplecodeeditor/SampleCodeEditor.application";
			string ieInstallLoc = @"https://downloads.example/samplecodeeditor/setup.exe";

			// The two browser paths are tried in order with the application address; if neither
			// exists, the installer address is started directly.
			if (File.Exists(ieLoc))
				Process.Start(ieLoc, appLoc);
			else if(File.Exists(ieLoc32Bit))
				Process.Start(ieLoc32Bit, appLoc);
			else
				Process.Start(ieInstallLoc);
		}

		public Action CurrentAction
		{
			get { return _currentAction; }
			set
			{
				// CurrentAsset must already be set, because SetEnabledState reads both properties.
				_currentAction = value;
				scriptEditorControl1.Enabled = value != null;
				SetEnabledState();
				
				scriptEditorControl1.SetScript(value);
			}
		}

		/// <summary>
		/// Save file
		/// </summary>
		/// <returns>False, if the user cancels</returns>
		private bool FileSave()
		{
			try
			{
				// Compile runs before Save; an exception from either is shown and the method
				// returns false, leaving IsDirty unchanged.
				CurrentAction.Compile();
				bool res = CurrentAsset.Save();
				if (res) IsDirty = false;
				SetTitlebarText();
				return res;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "Asset Provider Error");
			}
			return false;
		}
		
		private bool FileSaveAs()
		{
			try
			{
				CurrentAction.Compile();
				// Same as FileSave except that SaveAs may change the asset's name, so the title is
				// refreshed afterwards.
				bool res = CurrentAsset.SaveAs();
				if (res) IsDirty = false;
				SetTitlebarText();
				return res;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "Asset Provider Error");
			}
			return false;
		}

		private void FileClose()
		{
			// A cancelled prompt or failed save leaves the action loaded.
			if (DirtyCheckCancellation()) return;
			CurrentAsset = null;
			CurrentAction = null;
			IsDirty = false;
			SetTitlebarText();
			SetEnabledState();
		}

		private void FileOpen()
		{
			FileOpen(null, true);
		}

		public void FileOpen(string url, bool addToMRU)
		{
			// A null url opens the asset picker; otherwise the asset is fetched by URL. The cursor
			// is reset on every exit path, and MRU and dirty state change only after a successful
			// load.
			if (DirtyCheckCancellation()) return;
			
			try
			{
				this.Cursor = Cursors.WaitCursor;
				ActionAsset newAsset;
				
				if (url == null)
				{
					ActionAsset asset;
					try
					{
						asset = AssetManager.Current.SelectActionAsset("Open Action");
						if (asset == null)
						{
							this.Cursor = Cursors.Default;
							return;
						}
						url = asset.URL;
						newAsset = asset;
					}
					catch (Exception e)
					{
						this.Cursor = Cursors.Default;
						MessageBox.Show(e.Message, "Asset Provider Error");
						return;
					}
				}
				else
				{
					try
					{
						newAsset = AssetManager.Current.GetActionAsset(url);
					}
					catch (Exception e)
					{
						// A URL that fails to load is dropped from the recent list.
						_mru.Remove(url);
						this.Cursor = Cursors.Default;
						MessageBox.Show(e.Message, "Asset Provider Error");
						return;
					}
				}
				newAsset.Action.Compile();
				// A non-empty edit password must be typed correctly before the action is shown.
				if (newAsset.Action.Runtime != null && !string.IsNullOrEmpty(newAsset.Action.Runtime.PasswordForEdit))
				{
					if (!PromptForPassword(newAsset.Action.Runtime.PasswordForEdit))
					{
						this.Cursor = Cursors.Default;
						return;
					}
				}
				CurrentAsset = newAsset;
				CurrentAction = CurrentAsset.Action;
				this.Cursor = Cursors.Default;
			}
			catch(Exception e)
			{
				this.Cursor = Cursors.Default;
				// Only the inner exception's message is shown, so the detail may be blank.
				MessageBox.Show(string.Format("Action cannot be loaded... it may be invalid.\n\n{0}", e.InnerException?.Message), "Invalid Action", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// For a picked asset the recorded URL is the asset's own URL.
			if (addToMRU) _mru.Add(url);

			IsDirty = false;
			SetTitlebarText();
			scriptEditorControl1.Focus();
		}

		private bool PromptForPassword(string password)
		{
			string result;

			// Loops until the entry matches or the user cancels, with no retry limit; with
			// password "abc", typing "ab" prompts again and cancelling returns false.
			do
			{
				bool confirmed = PasswordPrompterForm.Prompt(out result);
				if (!confirmed) return false;
			} while (password != result);

			return true;
		}

		/// <summary>
		/// Checks to see if the document is dirty, and prompts the user to save changes
		/// </summary>
		/// <returns>True, if the user cancelled</returns>
		public bool DirtyCheckCancellation()
		{
			if (IsDirty)
			{
				// Cancel is the default button. Yes returns true only when the save fails, so a
				// failed save also stops the caller's operation.
				switch (MessageBox.Show(this,
					"This action has been modified.  Do you want to save it?",
					"Save action modifications",
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button3))
				{
					case DialogResult.Yes:
						return !FileSave();
					case DialogResult.No:
						return false;
					case DialogResult.Cancel:
						return true;
					default:
						return true;
				}	

			}
			else return false;
		}

		#endregion ---------------------------------------------------------------------------------


		public bool IsDirty
		{
			// No field of its own: the editor's IsModified is the store, and the MadeDirty and
			// MadeClean events route back here.
			get { return scriptEditorControl1.IsModified; }
			set
			{
				scriptEditorControl1.IsModified = value;
				SetTitlebarText();
				SetEnabledState();
			}
		}


		private void SetTitlebarText()
		{

			// An ID "A1" and name "Main" give "Action Editor: A1  ( Main )"; this replaces the
			// product title Init set.
			string id = CurrentAsset == null ? null : CurrentAsset.Action.ID;
			string settingsGroupName = CurrentAsset == null ? "" : "( " + CurrentAsset.Name + " )";
			Text = string.Format("{0}: {1}  {2}", "Action Editor",
				id, settingsGroupName);
		}


		private void SetEnabledState()
		{
			// Save needs a writable asset, Save As any asset, and the other items only a loaded
			// action.
			mnuFileSave.Enabled = CurrentAction != null && CurrentAsset != null && !CurrentAsset.ReadOnly;
			mnuFileSaveAs.Enabled = CurrentAction != null && CurrentAsset != null;
			mnuClose.Enabled = CurrentAction != null;
			mnuFileEmbeddedFiles.Enabled = CurrentAction != null;
			mnuAppspaceCache.Enabled = CurrentAction != null;
		}

		private void FileExit()
		{
			Close();
		}

		private void scriptEditorControl1_MadeDirty(object sender, EventArgs e)
		{
			IsDirty = true;
		}

		private void scriptEditorControl1_MadeClean(object sender, EventArgs e)
		{
			IsDirty = false;
		}

		private void mnuClose_Click(object sender, EventArgs e)
		{
			FileClose();
		}

		private void mnuFileRecent_DropDownOpening(object sender, EventArgs e)
		{
			// With an empty list the designer's "None" item stays; otherwise the submenu is
			// rebuilt on each opening.
			if (_mru.GetList().Length == 0) return;

			mnuFileRecent.DropDownItems.Clear();
			foreach (string mruEntry in _mru.GetList())
			{
				var rmi = new RecentMenuItem(this, mruEntry);
				mnuFileRecent.DropDownItems.Add(rmi);
			}
		}

		private void mnuFileEmbeddedFiles_Click(object sender, EventArgs e)
		{
		    var res = EmbeddedFilesForm.Edit(this, _currentAction);
		    // Edit marks the action dirty; Restart asks before saving and restarting.
		    if (res == EmbeddedFilesForm.EmbeddedFileEditResult.Edit)
			{
				IsDirty = true;
			}
            else if (res == EmbeddedFilesForm.EmbeddedFileEditResult.Restart)
		    {
		        var confres = MessageBox.Show(
		            "It appears you replaced a \".dll\" file.  If that file is a .NET assembly that you\r\nare compiling against, it will require a restart of this editor.\r\n\r\nSave all and restart now?",
		            "Restart Action Editor?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		        if (confres == DialogResult.Yes)
		        {
		            Restart();
		        }
		    }
		}

		private void clearAppspaceCacheToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The item starts checked, so caching is on until the user clicks it.
			mnuAppspaceCache.Checked = !mnuAppspaceCache.Checked;
			_appspaceCache.Enabled = mnuAppspaceCache.Checked;
		}


		private void Restart()
		{
			// Saves, writes the state file and stores the asset URL where Init looks for it, plus
			// a timestamp notice, before the process restarts.
			FileSave();
			AssetManager.Current.WriteStateFile();
			Environment.SetEnvironmentVariable("RXAERestartFile", CurrentAsset.URL, EnvironmentVariableTarget.User);
			Environment.SetEnvironmentVariable("RXAERestartNotice", DateTime.Now.ToString(), EnvironmentVariableTarget.User);
			Application.Restart();
		}

		private void ActionEditorForm_Load(object sender, EventArgs e)
		{
           Init();
		}

		private Action _currentAction = null;

	    private void AddStartBy(object sender, EventArgs e)
	    {
	        // A null selection means the user cancelled.
	        var sel = ActionTemplateSelectorForm.SelectInterface(this, CurrentAction.Runtime);
	        if (sel == null) return;

            // first modify the class declaration
	        Match m = Regex.Match(CurrentAction.Code, @"public class.*?IStartBy.*?(?=\r?\n)");
	        if (!m.Success) return;
	        string orig = m.Value;
            CurrentAction.Code = CurrentAction.Code.Replace(orig, orig + ", " + sel.Interface);

            // Prefers inserting the implementation after the Action Properties region; otherwise
            // it goes after the class's opening brace line. Replace substitutes every occurrence
            // of the matched text.
            m = Regex.Match(CurrentAction.Code, @"public class.*?IStartBy.*?\r?\n.*?{[\n\r\s]*#region.*Action Properties:(?s).*?#endregion\r?\n");
	        if (m.Success)
	        {
	            orig = m.Value;
                CurrentAction.Code = CurrentAction.Code.Replace(orig, orig + "\r\n\r\n" + sel.ImplementationOnly);
                AddNewtonsoftAsOtherReferenceIfNeeded();
	        }
	        else
	        {
                m = Regex.Match(CurrentAction.Code, @"public class.*ActionRuntime.*?IStartBy.*\r?\n.*{\r?\n");
	            if (!m.Success) return;
	            orig = m.Value;
                CurrentAction.Code = CurrentAction.Code.Replace(orig, orig + "\r\n\r\n" + sel.ImplementationOnly);
                AddNewtonsoftAsOtherReferenceIfNeeded();
            }

            // Code was changed on the action directly, so the editor is reloaded to show it.
            scriptEditorControl1.SetScript(CurrentAction);
        }

	    /// <summary>
	    /// Only actions whose code mentions IStartByAlvaDor get the DLL. It is skipped when
	    /// it is already listed by full path, or already embedded under the same file name; both
	    /// comparisons ignore case. For example, a startup path of C:\App gives
	    /// C:\App\OtherScriptRefs\newtonsoft.json.dll and the ID "newtonsoft.json.dll".
	    /// </summary>
	    private void AddNewtonsoftAsOtherReferenceIfNeeded()
	    {
	        if (!CurrentAction.Code.Contains("IStartByAlvaDor")) return;
	        const string newtonsoftRelativePath = @"OtherScriptRefs\newtonsoft.json.dll";
	        var fileRef = Path.Combine(Application.StartupPath, newtonsoftRelativePath);
	        var dllName = Path.GetFileName(fileRef);
	        // The loop only reads the references, so the copy is not modified.
	        var list = new List<string>(CurrentAction.OtherReferences);
	        foreach (var otherRef in list)
	        {
	            if (otherRef.ToLower() == fileRef.ToLower())
	                return;
	        }
	        foreach (var embeddedObject in CurrentAction.EmbeddedObjects)
	        {
	            if (embeddedObject.ID.ToLower() == dllName.ToLower())
	                return;
	        }
	        var obj = EmbeddedObject.CreateFromFile(dllName, fileRef);
	        // EmbeddedObjects is replaced as a whole array with the new DLL appended.
	        var newEmbeddedObj = new List<EmbeddedObject>(CurrentAction.EmbeddedObjects);
	        newEmbeddedObj.Add(obj);
	        CurrentAction.EmbeddedObjects = newEmbeddedObj.ToArray();
	    }
	}
}
