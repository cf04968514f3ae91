/*
 * Reads text from a screen rectangle through the text scraper service client and lets the user
 * draw that rectangle with the mouse. ScrapeRegion makes two attempts. After the first failure it
 * kills the scrape service host process and re-creates the client before retrying.
 * ScreenRegionDefinitionForm shows a prompt and runs a region selector while loading. It then
 * plays a sound for the result and closes itself, leaving the rectangle for Prompt to return.
 */
using System;
using System.Windows.Forms;
using RenneVo.DMS.ServiceClient.TextScraperClient;
using System.Drawing;
using RenneVo.Core.Hilighting;
using RenneVo.Core;
using RenneVo.Logging;
using System.Threading;
using System.IO;
using System.Diagnostics;

namespace RenneVo.Core
{
    ///Summary description for ScreenScrape.
    public class ScreenScrape
    {
        private static bool _warningIssued = false;
        private static Nullable<bool> _isInstalled = null;

        /// <summary>
        /// Cast to the scraper's redraw type by numeric value, so these numbers must line up with
        /// that enum.
        /// </summary>
        public enum RedrawTarget
        {
            TopWindow = 0,
            SmallestWindow = 1,
            ScrapeZone = 2,
            TryAll = 3
        };

        /// <summary>
        /// This only works for installations with TCX 
        /// </summary>
        public static string ScrapeRegion(RedrawTarget redraw, int left, int top, int width, int height, bool useCache)
        {
            // Two attempts. Any failure on attempt 0 triggers a service restart and a second try.
            // A failure on attempt 1 is rethrown to the caller.
            for (int tryNum = 0; tryNum < 2; tryNum++)
            {
                try
                {
                    TextScraperClient.Instance.SetConfiguration((RenneVo.Common.TextScraper.RedrawWindowType)redraw);
                    Logger.Log("ScrapeText", "ScreenScrape:01, try number: " + tryNum);
                    Logger.Log("ScrapeText", "ScreenScrape:02:Instance is null=" + (TextScraperClient.Instance == null));
                    RenneVo.Common.TextResult res = TextScraperClient.Instance.ScrapeText(new Rectangle(left, top, width, height));
                    Logger.Log("ScrapeText", "ScreenScrape:03:res is null=" + (res == null));
                    if (res != null && res.Message != null)
                    {
                        Logger.Log("ScrapeText", "ScreenScrape:03.1:res is: " + res.Message);
                    }
                    // A null result, or a message containing 'failed in installing hook' in any
                    // letter case, becomes a connection error and so takes the restart path.
                    if (res == null || (res.Message != null && res.Message.ToLower().Contains("failed in installing hook")))
                    {
                        //This happens when the ServiceClient.dll gets faulty
                        //Esentially we need to KILL the service if that condition happens...
                        //This appears esentially when the service goes down due to some reason
                        throw new Exception("Could not connect to scrape service");
                    }
                    if (res.Success)
                    {
                        return res.Value;
                    }

                    // A result that is present but not successful is thrown with its own message,
                    // so it is retried like any other failure.
                    throw new Exception(res.Message);
                }
                catch (Exception e)
                {
                    Logger.Log("ScrapeText", "tryNum is: "+tryNum+e.ToString());
                    if (tryNum == 0)
                    {
                        try
                        {
                            // Any exception from this call is ignored so the restart below still
                            // runs.
                            Thread.ResetAbort();
                        }
                        catch { }
                        Logger.Log("ScrapeText", "ScreenScrape:04:Reinit TextScraperClient and Retrying Once");
                        // Only the first process with this name is killed. The pause lets it exit
                        // before the client is torn down and, after a second pause, rebuilt for
                        // attempt 1.
                        Process[] processArray = System.Diagnostics.Process.GetProcessesByName("RenneVo.DMS.ServiceHost");
                        if (processArray.Length > 0)
                        {
                            Logger.Log("ScrapeText", "ScreenScrape:05:Killing Scrape ServiceHost");
                            processArray[0].Kill();
                            Thread.Sleep(5000);
                        }
                        TextScraperClient.UnInit();
                        Logger.Log("ScrapeText", "ScreenScrape:06:TextScraperClient Instance Closed");
                        Thread.Sleep(2500);
                        TextScraperClient.Init();
                    }
                    else
                    {
                        Logger.Log("ScrapeText", "ScreenScrape:08:Throwing Exception");
                        throw;
                    }
                }
            }

            Logger.Log("ScrapeText", "ScreenScrape:09:Unknown Scrape Failure");
            throw new Exception("Unknown Scrape Failure");//Just keeps compiler from complaining.
        }

        /// <summary>
        /// occurance is a zero-based index into the found text blocks. With 2 blocks, occurance 1
        /// returns the second block's location, while occurance 2 fails the check and throws.
        /// Unlike ScrapeRegion, there is no retry.
        /// </summary>
        public static Rectangle ScrapeRegionAndFindText(RedrawTarget redraw, int left, int top, int width, int height, string text, int occurance)
        {
            try
            {
                TextScraperClient.Instance.SetConfiguration((RenneVo.Common.TextScraper.RedrawWindowType)redraw);
                RenneVo.Common.TextResult res = TextScraperClient.Instance.ScrapeAndFindText(new Rectangle(left, top, width, height), text);

                if (occurance+1 > res.Blocks.Count)
                    throw new Exception("Occurance not found: Count = " + res.Blocks.Count);

                return res.Blocks[occurance].Location;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Throws unless the scraper component is installed, and returns false when the user
        /// cancels. Prompt takes left before top, and the out arguments are passed in that order.
        /// </summary>
        public static bool DefineRegionInteractively(IntPtr hWnd, out int top, out int left, out int width, out int height)
        {
            if (!IsInstalled)
                throw new Exception("TCX not installed");

            return ScreenRegionDefinitionForm.Prompt(@"Screen Scrape Definition In Progress", "Using the mouse, define a region to be \"scraped\" for text.  This can be done by clicking the upper left corner and dragging to the lower right corner to define the rectangle.", hWnd, out left, out top, out width, out height);
        }

        /// <summary>
        /// Checked once per process by looking for RenneVo.TCX.dll next to the executable. A later
        /// install is not seen until restart.
        /// </summary>
        public static bool IsInstalled
        {
            get 
            {
                if (!_isInstalled.HasValue)
                {
                    string path = System.Windows.Forms.Application.StartupPath + "\\RenneVo.TCX.dll";
                    _isInstalled = System.IO.File.Exists(path);
                }

                return _isInstalled.Value; 
            }
        }
    }

    public partial class ScreenRegionDefinitionForm : System.Windows.Forms.Form
    {
        #region Fields
        /// <summary>
        /// Stays empty when selection is cancelled, so Prompt then reports zero for all four
        /// values.
        /// </summary>
        Rectangle _scrapeRectangle = Rectangle.Empty;
        bool _cancelled = false;
        IntPtr _hWnd;
        #endregion Fields
        #region Constructors
        public ScreenRegionDefinitionForm()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Shows the form, then copies the rectangle chosen during Load into the out values.
        /// Returns true unless the selection was cancelled.
        /// </summary>
        public static bool Prompt(string title, string message, IntPtr hwnd, out int left, out int top, out int width, out int height)
        {
            ScreenRegionDefinitionForm markerPromptForm = new ScreenRegionDefinitionForm();
            markerPromptForm.HWnd = hwnd;
            markerPromptForm.Text = title;
            markerPromptForm.label1.Text = message;
            Animate.ShowDialogRight(markerPromptForm, 20);

            top = markerPromptForm._scrapeRectangle.Top;
            left = markerPromptForm._scrapeRectangle.Left;
            width = markerPromptForm._scrapeRectangle.Width;
            height = markerPromptForm._scrapeRectangle.Height;
            return !markerPromptForm._cancelled;
        }

        #endregion Constructors
        #region Properties

        public IntPtr HWnd
        {
            get { return _hWnd; }
            set { _hWnd = value; }
        }
        #endregion Properties
        #region Methods

        /// <summary>
        /// All the work happens during Load. The prompt sound is queued, the selector runs against
        /// HWnd, and an empty rectangle counts as a cancel. The ding plays synchronously, so the
        /// form closes only after it ends, then pumps pending messages.
        /// </summary>
        private void ScreenRegionDefinitionForm_Load(object sender, EventArgs e)
        {
            SoundManager.Current.PlayPrompt();
            SelectRegion region = new SelectRegion();
            _scrapeRectangle = region.Start(HWnd);
            if (_scrapeRectangle == Rectangle.Empty)
            {
                SoundManager.Current.PlayDoink();
                this._cancelled = true;
            }
            else
            {
                SoundManager.Current.PlayDing();
            }
            this.Close();
            Application.DoEvents();
        }

        #endregion Methods
    }
    public partial class ScreenRegionDefinitionForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::RenneVo.Core.Properties.Resources.MarkerPrompt;
            this.pictureBox1.Location = new System.Drawing.Point(9, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(110, 110);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(125, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(167, 110);
            this.label1.TabIndex = 6;
            this.label1.Text = "message";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ScreenRegionDefinitionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(300, 130);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(306, 162);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(306, 162);
            this.Name = "ScreenRegionDefinitionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Title";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ScreenRegionDefinitionForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
    }
}
