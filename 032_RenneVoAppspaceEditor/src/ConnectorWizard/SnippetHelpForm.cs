/*
 * Builds a small sizable tool window titled "Available Snippets", kept off the taskbar, whose only
 * content is one read-only, multi-line edit box with vertical scrolling and no word wrap. The
 * constructor lays this out through InitializeComponent, and Dispose frees the designer's
 * component container before the base form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
    public class SnippetHelpForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Docked to fill the client area, so it resizes with the window.
        /// </summary>
        private Janus.Windows.GridEX.EditControls.EditBox editBoxSnippets;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public SnippetHelpForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Owned components are released only on explicit disposal, not during finalization.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.editBoxSnippets = new Janus.Windows.GridEX.EditControls.EditBox();
            this.SuspendLayout();
            // 
            // editBoxSnippets
            // 
            this.editBoxSnippets.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.editBoxSnippets.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            
            this.editBoxSnippets.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            this.editBoxSnippets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editBoxSnippets.Location = new System.Drawing.Point(0, 0);
            this.editBoxSnippets.Multiline = true;
            this.editBoxSnippets.Name = "editBoxSnippets";
            this.editBoxSnippets.ReadOnly = true;
            this.editBoxSnippets.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.editBoxSnippets.Size = new System.Drawing.Size(200, 230);
            this.editBoxSnippets.TabIndex = 0;
            this.editBoxSnippets.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.editBoxSnippets.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.editBoxSnippets.WordWrap = false;            
            this.editBoxSnippets.Click += new System.EventHandler(this.editBoxSnippets_Click);
            // 
            // SnippetHelpForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(200, 230);
            this.Controls.Add(this.editBoxSnippets);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "SnippetHelpForm";
            this.ShowInTaskbar = false;
            this.Text = "Available Snippets";
            this.ResumeLayout(false);

        }
        #endregion
        private void editBoxSnippets_Click(object sender, System.EventArgs e)
        {
        }

        public static void ShowHelp( RenneVo.Core.RegWin regWin )
        {
        }
    }
}
