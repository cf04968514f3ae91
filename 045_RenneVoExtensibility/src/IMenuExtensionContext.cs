/*
 * Services given to a Tools menu extension. It can check whether action or appspace keys exist,
 * add those assets and rebind them to the commander, reload, launch executables, and get folder
 * paths.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;


namespace RenneVo.Extensibility
{
    public interface IMenuExtensionContext
    {

        bool ActionExists(string key);

        bool AppspaceExists(string key);

        void AddAppspace(IAsset appspace);
        void RebindAppspacesToCommander(List<Exception> setAppspaceExceptions, List<string> addAppspaceFailedUrls);

        void AddAction(IAsset action);
        void RebindActionsToCommander(List<Exception> setActionExceptions, List<string> addActionFailedUrls);

        void Reload();

        ILaunchHandle Launch(string exePath, string args);

        /// <summary>
        /// This overload also sets the new process's window style, position and size.
        /// </summary>
        ILaunchHandle Launch(string exePath, string args, ProcessWindowStyle windowStyle, Point location, Size size);

        string GetEmbeddedFolderPath();

        string GetDevAssetFolderPath();

    }
}
