/*
 * Runs a modal wizard that creates or edits an appspace. It has two hidden tabs: one holds an
 * XModel prompter control, and the other holds the control from AppspaceWizardFactory. Each static
 * entry point builds the form, initializes the prompter and the wizard control, sets Command, and
 * shows the dialog. It then writes back GlobalConnector.Manager and disposes the form, whatever
 * happened. The Back and Next handlers move between the two tabs and the wizard's steps and update
 * the header. The last step ends in Finish, which saves the asset and closes with OK, and
 * SetEnabled recomputes the navigation buttons after each move or wizard notification.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RenneVo.Core.AppspaceWizard;
using RenneVo.Extensibility;

namespace RenneVo.Core.AppspaceWizard
{
	/// <summary>
	/// This represents the Appspace Wizard
	/// </summary>
	public partial class AppspaceWizardForm : Form, IXModelPrompterReadyHandler, IXModelPrompterAutoNextHandler
	{
		public IAppspaceWizard AppspaceWizard { get; set; }

	    protected IXModelPrompter XmodelPrompter
	    {
	        get { return _xmodelPrompter; }
	        set { _xmodelPrompter = value; }
	    }

	    IXModelPrompter _xmodelPrompter;

	    /// <summary>
	    /// Either NEW or EDIT, set by the entry points; SetEnabled reads it to decide whether Back
	    /// may leave wizard step 1.
	    /// </summary>
	    public string Command { get; private set; }

		public AppspaceWizardForm()
		{
			InitializeComponent();

			// With the tab strip hidden, pages change only when the navigation handlers or entry
			// points set Selected.
			uiTab1.ShowTabs = false;		
		}

		public static string PromptForAppspaceCreation(XModel[] xmodels, Action action)
		{
			// Saved here and written back in finally, so whatever the dialog leaves in
			// GlobalConnector.Manager is replaced by the value from before it opened.
			var connectorCache = GlobalConnector.Manager;

			var form = new AppspaceWizardForm();

            try
            {
                // InitWizardControl must run first because it assigns XmodelPrompter, which
                // InitXModels then uses.
                form.InitWizardControl(null, action);

                form.InitXModels(xmodels);

                form.Command = "NEW";

                var dr = Animate.ShowDialogRight(form, 20);

                // Cancel yields null; the OK result is set only by Finish, after AppspaceAsset was
                // saved.
                return dr == DialogResult.Cancel ? null : form.AppspaceAsset.IAsset.URL;
            }
			catch (Exception oEx)
			{
				// Any failure during setup or while the dialog runs is shown to the user and
				// reported as null.
				SlideUpMessageBox.ShowMessageRight(oEx.Message, MessageBoxButtons.OK, "Error");

				return null;
			}
			finally
			{
				GlobalConnector.Manager = connectorCache;

				if (!form.IsDisposed)
					form.Dispose();
			}
		}

        public static string PromptForAppspaceCreation(IXModelPrompter prompter, Action action)
        {
            var connectorCache = GlobalConnector.Manager;

            var form = new AppspaceWizardForm();

            try
            {
                form.wizardHeader1.Title = prompter.Title;
                form.wizardHeader1.Subtitle = prompter.Subtitle;

                // InitPrompter uses its parameter directly, so it can run before InitWizardControl
                // stores the same prompter in XmodelPrompter.
                form.InitPrompter(prompter);

                form.InitWizardControl(prompter, action);

                form.Command = "NEW";

                var dr = Animate.ShowDialogRight(form, 20);

                return dr == DialogResult.Cancel ? null : form.AppspaceAsset.IAsset.URL;
            }
            catch (Exception oEx)
            {
                SlideUpMessageBox.ShowMessageRight(oEx.Message, MessageBoxButtons.OK, "Error");

                return null;
            }
            finally
            {
                GlobalConnector.Manager = connectorCache;

                if (!form.IsDisposed)
                    form.Dispose();
            }
        }

		public static bool PromptForAppspaceUpdate(string appspaceURL, Action action)
		{
			var connectorCache = GlobalConnector.Manager;

			var form = new AppspaceWizardForm();

            try
            {
                // Loaded before the wizard control is built so that InitUpdate below can receive
                // it.
                form.AppspaceAsset = AssetManager.Current.GetAppspaceAsset(appspaceURL);

                form.InitWizardControl(null, action);

                form.Command = "EDIT";

                // Editing starts on the Control page and never fills the XModel page, which is why
                // SetEnabled blocks Back at step 1 unless Command is NEW.
                form.uiTabPageControl.Selected = true;

                form.AppspaceWizard.InitUpdate((IAsset)form.AppspaceAsset, AssetManager.Current.Provider.XModelProvider);

                return Animate.ShowDialogRight(form, 20) == DialogResult.OK;
            }
			catch (Exception oEx)
			{
				SlideUpMessageBox.ShowMessageRight(oEx.Message, MessageBoxButtons.OK, "Error");

				return false;
			}
			finally
			{
				GlobalConnector.Manager = connectorCache;

				if (!form.IsDisposed)
					form.Dispose();
			}
		}

		private void InitWizardControl(IXModelPrompter prompter, Action action)
		{
			AppspaceWizard = RenneVo.Extensibility.AppspaceWizardFactory.Create();

			var control = AppspaceWizard.GetControl();

		    control.Font = Font;

		    control.Dock = DockStyle.Fill;

			panelControlInner.Controls.Add(control);

			control.Font = Font;

			AppspaceWizard.ButtonEnabledChanged += AppspaceWizard_ButtonEnabledChanged;

		    AppspaceWizard.RequiresWizardConnectors = action.Runtime is RenneVo.Scripting.Actions.IRequiresWizardConnectors;

            // Prefers the caller's prompter, then the asset manager's, then a default
            // XModelPrompter.
            XmodelPrompter = prompter ?? AssetManager.Current.GetXModelPrompter() ?? new XModelPrompter();
		}

		private void AppspaceWizard_ButtonEnabledChanged(object sender, EventArgs e)
		{
			SetEnabled();
		}

		private void navButtons_NextSelected(object sender, EventArgs e)
		{
			if (uiTabPageXModel.Selected)
			{
				// Reinitializes only when the chosen XModel URI differs from the one the wizard
				// holds, so Back and Next with the same choice keep the wizard's progress.
				if (AppspaceWizard.XModelAsset == null || 
					AppspaceWizard.XModelAsset.URL != XmodelPrompter.GetXModelURI())
				{
					var xmodelAsset = AssetManager.Current.GetXModelAsset(XmodelPrompter.GetXModelURI());
					Text = "Appspace Wizard - " + xmodelAsset.XModel.ID;
                    AppspaceWizard.InitCreate(xmodelAsset.IAsset);
				}

				uiTabPageControl.Selected = true;
			}
			else
			{
				// Wizard step 3 is the last, so Next acts as Finish there.
				if (AppspaceWizard.Step == 3)
					Finish();				
				else if (AppspaceWizard.IsNextEnabled)
				{
					// Header steps run one ahead of wizard steps because header step 1 is the
					// XModel page; from wizard step 1 the header becomes 3, Map To Screen Fields,
					// as the wizard moves to step 2.
					SetControlHeader(AppspaceWizard.Step + 2);
					AppspaceWizard.Next();
				}
			}

			SetEnabled();
		}

		private void SetControlHeader(int step)
		{
			wizardHeader4.Step = step;

			// Values other than 2, 3 or 4 change only the header's number and keep the old title
			// and subtitle.
			switch (step)
			{
				case 2:
					wizardHeader4.Title = "Select Target Window";
					wizardHeader4.Subtitle = "Drag the crosshairs below and drop on the target window. If titlebar text can vary, replace variables with wildcards.";
					break;
				case 3:
					wizardHeader4.Title = "Map To Screen Fields";
					wizardHeader4.Subtitle = "For each element below, define a data-source. For screen fields, drag crosshairs ";
					break;
				case 4:
					wizardHeader4.Title = "Save Appspace";
					wizardHeader4.Subtitle = "Provide descriptive details for this appspace.  The combined Application and Screen must be unique. Click Finish, to save the appspace.";
					break;
			}
		}

		private void Finish()
		{
            // When finishing is not allowed, Next on the last step does nothing.
            if (AppspaceWizard.IsFinishEnabled)
            {
                var iAsset = AppspaceWizard.Finish(AssetManager.Current.Provider.GetDefaultNamespace());

                AppspaceAsset = new AppspaceAsset(iAsset, AssetManager.Current.Provider.AppspaceProvider);

                // If Save returns false the dialog stays open, though AppspaceAsset already holds
                // the unsaved asset.
                if (AppspaceAsset.Save())
                {
                    DialogResult = DialogResult.OK;

                    Close();
                }
            }
		}

        public AppspaceAsset AppspaceAsset { get; private set; }

		private void navButtons_BackSelected(object sender, EventArgs e)
		{
			// At wizard step 1, or on the XModel page, Back returns to the XModel page instead of
			// calling the wizard.
			if (!uiTabPageXModel.Selected && AppspaceWizard.Step > 1)
			{
				if (AppspaceWizard.IsBackEnabled)
				{
					// Before Back, the current wizard step equals the header number of the earlier
					// page: at wizard step 2 the header returns to 2, Select Target Window, for
					// wizard step 1.
					SetControlHeader(AppspaceWizard.Step);
					AppspaceWizard.Back();	
				}
			}
			else
				uiTabPageXModel.Selected = true;

			SetEnabled();
		}

		public void SetEnabled()
		{
			if (uiTabPageXModel.Selected)
			{
				navButtons.BackEnabled = false;
				navButtons.NextEnabled = XmodelPrompter.IsXModelReady();
			}
			else if (uiTabPageControl.Selected)
			{
				// At step 1, Back would go to the XModel page, which only the NEW path fills.
				navButtons.BackEnabled = AppspaceWizard.Step == 1 ? AppspaceWizard.IsBackEnabled && Command == "NEW" 
                    : AppspaceWizard.IsBackEnabled;

				navButtons.NextEnabled = AppspaceWizard.IsNextEnabled;

				// Relabels Next on the final step, where navButtons_NextSelected calls Finish.
				if (AppspaceWizard.Step == 3)
					navButtons.NextText = "Finished";
				else
                    navButtons.NextText = "Next >";
			}
		}
			
		public void InitXModels(XModel[] xmodels)
		{
			var ctl = XmodelPrompter.GetControl();

		    ctl.Dock = DockStyle.Fill;

			XmodelPrompter.Init(xmodels, this, this);

			panelXModelControl.Controls.Add(ctl);
		}

	    public void InitPrompter(IXModelPrompter prompter)
	    {
	        var ctl = prompter.GetControl();

	        ctl.Dock = DockStyle.Fill;

	        // Starts the prompter with an empty XModel array, with this form as both its ready and
	        // its auto-next handler.
	        prompter.Init(new IXModel[0], this, this);

	        panelXModelControl.Controls.Add(ctl);
	    }

	    /// <summary>
	    /// Called by the prompter when its readiness changes; only Next is updated, since Back
	    /// stays disabled on the XModel page.
	    /// </summary>
	    void IXModelPrompterReadyHandler.ReadyChanged()
		{
            navButtons.NextEnabled = XmodelPrompter.IsXModelReady();
		}

		private void navButtons_CancelSelected(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;

			Close();
		}

		/// <summary>
		/// Lets the prompter advance as if the user had clicked Next.
		/// </summary>
		public void AutoNext()
		{
            navButtons.PerformNext();
		}
	}

}
