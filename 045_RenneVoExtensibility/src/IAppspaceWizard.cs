/*
 * Step-by-step wizard shown as a UserControl. It is started with InitCreate or InitUpdate and
 * moved with Next and Back. It signals button state changes through ButtonEnabledChanged, and
 * Finish returns the resulting asset.
 */
using System;
using System.Windows.Forms;


namespace RenneVo.Extensibility
{
	public interface IAppspaceWizard
	{

        UserControl GetControl();

        void Next();
        
        void Back();

		IAsset Finish(string nspace);

		bool IsBackEnabled { get; }

		bool IsNextEnabled { get; }

		bool IsFinishEnabled { get; }

		IAsset XModelAsset { get; }

		event EventHandler ButtonEnabledChanged;

		void InitCreate(IAsset xModelAsset);

		void InitUpdate(IAsset appspaceAsset, IXModelFileProvider provider);

        int Step { get; }

        IAppspaceWizardStrings Strings { get; }

        bool HideInitialConstants { get; set; }

        bool RequiresWizardConnectors { get; set; }

    }
}
