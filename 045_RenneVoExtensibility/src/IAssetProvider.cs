/*
 * Central contract for a provider, set up through Init and Ready with an IAssetContext and shut
 * down by Close. It supplies the file providers for each asset kind and the appspaces and actions
 * to register. It also covers licensing, skinning resources, namespace rules, permission and mode
 * checks, configuration export and import, and a Tools menu extension.
 */
using System.Collections.Generic;


namespace RenneVo.Extensibility
{
    public interface IAssetProvider
    {

		void Init(IAssetContext context, string state);
		void Ready(IAssetContext context);

		List<string> GetAppspaceListToRegister();
		List<string> GetActionListToRegister();

		IAsset GetLicense();
		IAsset ActivateLicense();

        string GetState();

		/// <summary>
		/// Four file providers follow, one for each asset kind.
		/// </summary>
		IAppspaceFileProvider AppspaceProvider { get; }

		IActionFileProvider ActionProvider { get; }

		IBlockFileProvider BlockProvider { get; }

		IXModelFileProvider XModelProvider { get; }

        string GetSkinningText(string skinKey);
        System.Drawing.Icon GetSkinningIcon(string skinKey);
        System.Drawing.Bitmap GetSkinningBitmap(string skinKey);
        /// <summary>
        /// Turns one bitmap into four button-state images, returned through out parameters: normal,
        /// pressed, hovered and excited.
        /// </summary>
        void RenderButtonStates(System.Drawing.Bitmap original, out System.Drawing.Bitmap normal, out System.Drawing.Bitmap pressed, out System.Drawing.Bitmap hovered, out System.Drawing.Bitmap excited);

        bool IsNamespaceValid(string nspace);

        string GetDefaultNamespace();

        void Close();

        bool IsAppspaceEditorPermitted();
        bool IsActionEditorPermitted();
        bool IsXModelEditorPermitted();
        bool IsPackageEditorPermitted();
        
        bool IsConfigLocked();
        bool IsConfigExportable();
        bool IsConfigImportable();

        bool IsAlvaDorAttended();
        bool IsAlvaDorUnattended();
        bool IsLegacy();

        bool IsAlvaDorUnattendedAndLegacy();

        string AlvaDorDomain();

        void ExportConfig();
        void ImportConfig();

        System.Diagnostics.Process LoadPackageEditor();

        IXModelPrompter GetXModelPrompter();

        bool IsCommanderWizardPermitted();
        string GetStartupPath();
        string GetDefaultProtocolString();

        string GetAdditionalInfo(string url);
        
        bool IsDevOnly(string url);
        
        string GetToolsMenuExtensionCaption();
        string GetHelpText();
        /// <summary>
        /// Caption, help text and action for one Tools menu entry. The action receives an
        /// IMenuExtensionContext, through which it can add assets and launch processes.
        /// </summary>
        void DoToolsMenuExtension(IMenuExtensionContext context);

        string GetDevAssetFolderPath();

        string GetRuntimeAssetFolderPath();

        string GetActionPackHelpURL(string actionPackKey);

    }
}
