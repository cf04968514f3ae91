namespace RenneVo.AppspaceEditor.ConnectorWizard
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;

    using Core;

    /// <summary>
    /// Used to simply extract all the visible text from the wizards checked node.
    /// </summary>
    public class ExtractStrategyScrapeText : ExtractStrategy
    {
        /// <summary>
        /// Creator, used by TypeNamer.
        /// </summary>
        public ExtractStrategyScrapeText()
            : base()
        { }

        /// <summary>
        /// Creator.
        /// </summary>
        /// <param name="manager"></param>
        public ExtractStrategyScrapeText(ICWizManager manager)
            : base(manager)
        {
        }

        /// <summary>
        /// Gets the using statements needed to compile GetCode().
        /// </summary>
        public override string[] GetUsings()
        {
            // The generated connector is given this using directive alongside the code from
            // GetCode().
            return new string[] { "using System.Drawing;" };
        }

        /// <inheritdoc />
        public override string Caption
        {
            get { return "Scrape Text"; }
        }

        /// <summary>
        /// Gets the handle to the currently registered window.
        /// </summary>
        /// <returns></returns>
        public IntPtr GetHWnd()
        {
            // Assumes a window is registered; with no RegWin set this throws rather than returning
            // IntPtr.Zero.
            return Manager.RegWin.Window.HWnd;
        }

        /// <inheritdoc />
        public override bool IsAvailable
        {
            get
            {
                // The strategy is offered only when screen scraping is installed, because Extract
                // relies on it.
                return ScreenScrape.IsInstalled;
            }
        }

        /// <inheritdoc />
        public override string Description
        {
            get { return "This extraction strategy attempts to \"scrape\" text from the screen within the coordinates defined by the ScreenLink."; }
        }

        /// <inheritdoc />
        public override string Extract()
        {
            // A new ScreenLink is built from the current node and window on every call, so each
            // test reflects the live screen.
            return Manager.NodeLink.CreateScreenLink(Manager.RegWin).ScrapeText();
        }

        /// <inheritdoc />
        public override string GetCode()
        {
            // Generated code assumes the connector declares a screenLink and a data variable in
            // scope.
            return "data = screenLink.ScrapeText();";
        }
    }
}
