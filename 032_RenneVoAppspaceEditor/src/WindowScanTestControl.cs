/*
 * User control for trying a RegWin's window scan from the editor. Assigning RegWin clears the
 * output and enables the Test button and scenario list only when the value is non-null. Test runs
 * the selected TestScenario on a clone of the RegWin, times it with a Stopwatch, and shows the
 * scenario's message in green on success or red on failure before removing the clone from
 * RegWin.BoundToCollection. Three nested scenarios scan the window only, the window with markers,
 * or the window followed by a broken-link check. Reset clears the RegWin's instance caches and
 * forces a garbage collection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RenneVo.Core;
using RenneVo.Scripting;
using RenneVo.Scripting.Connectors;

namespace RenneVo.AppspaceEditor
{
	/// <summary>
	/// Summary description for WindowScanTestControl.
	/// </summary>
	public class WindowScanTestControl : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.ToolTip toolTip1;
        private Janus.Windows.EditControls.UIButton btnTest;
        private System.Windows.Forms.Panel panelSpacer;
		private System.Windows.Forms.Label lblTestOutput;
        private Janus.Windows.EditControls.UIComboBox uiComboBoxTestScenario;
        private System.Windows.Forms.Panel panel1;
        private Janus.Windows.EditControls.UIButton uiButton1;
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// Stays null until the RegWin property is set; while null the test controls are disabled.
		/// </summary>
		private RegWin _regWin = null;

		public WindowScanTestControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			FillTestScenarioCombo();
			// _regWin is still null here, so the control always starts disabled.
			Enable(_regWin != null);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.uiButton1 = new Janus.Windows.EditControls.UIButton();
            this.btnTest = new Janus.Windows.EditControls.UIButton();
            this.panelSpacer = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.uiComboBoxTestScenario = new Janus.Windows.EditControls.UIComboBox();
            this.lblTestOutput = new System.Windows.Forms.Label();
            this.panelSpacer.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiButton1
            // 
            this.uiButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uiButton1.HighlightActiveButton = false;
            this.uiButton1.Location = new System.Drawing.Point(436, 5);
            this.uiButton1.Name = "uiButton1";
            this.uiButton1.ShowFocusRectangle = false;
            this.uiButton1.Size = new System.Drawing.Size(53, 24);
            this.uiButton1.TabIndex = 28;
            this.uiButton1.Text = "Reset";
            this.toolTip1.SetToolTip(this.uiButton1, "Flushed cached objects and resets RegWin to initial state.");
            this.uiButton1.UseThemes = false;
            this.uiButton1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.uiButton1.Click += new System.EventHandler(this.uiButton1_Click);
            // 
            // btnTest
            // 
            this.btnTest.HighlightActiveButton = false;
            this.btnTest.Location = new System.Drawing.Point(0, 5);
            this.btnTest.Name = "btnTest";
            this.btnTest.ShowFocusRectangle = false;
            this.btnTest.Size = new System.Drawing.Size(53, 24);
            this.btnTest.TabIndex = 14;
            this.btnTest.Text = "Test";
            this.btnTest.UseThemes = false;
            this.btnTest.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // panelSpacer
            // 
            this.panelSpacer.Controls.Add(this.uiButton1);
            this.panelSpacer.Controls.Add(this.panel1);
            this.panelSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSpacer.Location = new System.Drawing.Point(4, 0);
            this.panelSpacer.Name = "panelSpacer";
            this.panelSpacer.Size = new System.Drawing.Size(492, 34);
            this.panelSpacer.TabIndex = 23;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.uiComboBoxTestScenario);
            this.panel1.Controls.Add(this.btnTest);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 34);
            this.panel1.TabIndex = 29;
            // 
            // uiComboBoxTestScenario
            // 
            this.uiComboBoxTestScenario.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.uiComboBoxTestScenario.Location = new System.Drawing.Point(59, 7);
            this.uiComboBoxTestScenario.Name = "uiComboBoxTestScenario";
            this.uiComboBoxTestScenario.Size = new System.Drawing.Size(132, 20);
            this.uiComboBoxTestScenario.TabIndex = 27;
            this.uiComboBoxTestScenario.Text = "uiComboBox1";
            this.uiComboBoxTestScenario.SelectedValueChanged += new System.EventHandler(this.uiComboBoxTestScenario_SelectedValueChanged);
            // 
            // lblTestOutput
            // 
            this.lblTestOutput.AutoEllipsis = true;
            this.lblTestOutput.BackColor = System.Drawing.Color.Transparent;
            this.lblTestOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTestOutput.Location = new System.Drawing.Point(4, 34);
            this.lblTestOutput.Name = "lblTestOutput";
            this.lblTestOutput.Size = new System.Drawing.Size(492, 36);
            this.lblTestOutput.TabIndex = 27;
            this.lblTestOutput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTestOutput.TextChanged += new System.EventHandler(this.lblTestOutput_TextChanged);
            // 
            // WindowScanTestControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.Controls.Add(this.lblTestOutput);
            this.Controls.Add(this.panelSpacer);
            this.Name = "WindowScanTestControl";
            this.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.Size = new System.Drawing.Size(496, 70);
            this.panelSpacer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		[Browsable(false)]
		public RegWin RegWin 
		{
			get 
			{
				return _regWin;
			}

			set 
			{
				_regWin = value;
				// Clearing the label also fires TextChanged, which clears its tooltip.
				lblTestOutput.Text = "";
				Enable(value != null);
			}
		}

		private void Enable(bool enabled)
		{
			btnTest.Enabled = enabled;
            uiComboBoxTestScenario.Enabled = enabled;
		}

        public void FillTestScenarioCombo()
        {
            uiComboBoxTestScenario.Items.Clear();
            uiComboBoxTestScenario.Items.Add(new TestScenarioWindowOnly());
            uiComboBoxTestScenario.Items.Add(new TestScenarioWindowAndMarkers());
            uiComboBoxTestScenario.Items.Add(new TestScenarioAllScreenLinks());

            // Index 1 makes Window With Markers the default scenario.
            uiComboBoxTestScenario.SelectedIndex = 1;
        }

		private void btnTest_Click(object sender, System.EventArgs e)
		{
			lblTestOutput.ForeColor = Color.Black;
			lblTestOutput.Text = "Scanning...";
			// Lets "Scanning..." paint before the scan occupies the UI thread.
			Application.DoEvents();
			// The control must be hosted on a form, since the wait cursor is set on the form
			// returned here.
			Form form = FindForm();
			form.Cursor = Cursors.WaitCursor;
            TestScenario testScenario = (TestScenario)uiComboBoxTestScenario.SelectedValue;
			string output;
			Win32Window wnd;
            // The scan runs against a clone, which is taken out of RegWin.BoundToCollection once
            // the test ends.
            RegWin clonedWin = (RegWin)RegWin.Clone();
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
			bool success = testScenario.Test(clonedWin, out output, out wnd);
			form.Cursor = Cursors.Default;
            sw.Stop();
			lblTestOutput.ForeColor = success ? Color.Green : Color.Red;
            // The message and timing are joined with two spaces; output "Found" after 125 ms shows
            // "Found  *125ms".
            lblTestOutput.Text = output + " " + String.Format(" *{0}ms", sw.ElapsedMilliseconds);
            RegWin.BoundToCollection.Remove(clonedWin);
		}

		private void lblTestOutput_TextChanged(object sender, System.EventArgs e)
		{
        // The label uses AutoEllipsis, so the full output stays readable in the tooltip even when
        // the label truncates it.
        toolTip1.SetToolTip((Control)this.lblTestOutput, this.lblTestOutput.Text);
		}

        private void uiComboBoxTestScenario_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // SelectedValue can be null while the list is cleared or refilled, in which case the
            // tooltip is left as is.
            if (uiComboBoxTestScenario.SelectedValue != null)
            {
                TestScenario test = (TestScenario)uiComboBoxTestScenario.SelectedValue;
                toolTip1.SetToolTip((Control)this.btnTest, test.Description);
            }
        }

        private void uiButton1_Click(object sender, EventArgs e)
        {
            // Cache clearing needs a RegWin, but the garbage collection runs either way.
            if (_regWin != null)
            {
                _regWin.ClearInstanceCaches();
            }
            System.GC.Collect();
        }
        
    #region Test Scenarios

        /// <summary>
        /// Caption is what the combo displays through ToString, Description becomes the Test
        /// button's tooltip, and Test returns success while filling in the message and the window
        /// found.
        /// </summary>
        public abstract class TestScenario
        {
            public abstract string Caption
            {
                get;
            }
            public abstract string Description
            {
                get;
            }

            public abstract bool Test(RegWin rw, out string message, out Win32Window window);

            public override string ToString()
            {
                return Caption;
            }
        }

        public class TestScenarioWindowOnly : TestScenario
        {
            public override bool Test(RegWin rw, out string message, out Win32Window window)
            {
                // Success means ScanForWindow returned a window; the message is whatever the scan
                // reported.
                window = rw.ScanForWindow(out message);
                return window != null;
            }

            public override string Caption
            {
                get { return "Window Only"; }
            }

            public override string Description
            {
                get { return "Scans for Window properties only (no markers)"; }
            }
           
        }

        public class TestScenarioWindowAndMarkers : TestScenario
        {
            public override bool Test(RegWin rw, out string message, out Win32Window window)
            {
                // Success is judged from rw.Window after the scan, not from a return value of
                // Scan.
                rw.Scan(false, out message);
                window = rw.Window; 
                return window != null;
            }

            public override string Description
            {
                get { return "Scans for Window properties and Markers"; }
            }

            public override string Caption
            {
                get { return "Window With Markers"; }
            }
           
        }

        public class TestScenarioAllScreenLinks : TestScenario
        {
            public override bool Test(RegWin rw, out string message, out Win32Window window)
            {
                rw.Scan(false, out message);
                window = rw.Window;
                // With no window the scan's message is returned and the link check is skipped.
                if (window == null)
                {
                    return false; 
                }
                // BrokenLinkCheck returns true when broken links exist and replaces the scan
                // message with their list, which is also shown in a message box.
                bool ret = rw.BrokenLinkCheck(out message);
                if (ret)
                {
                    MessageBox.Show("The following objects have broken links:\n\n" + message, "Broken Link Detail", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // The result is inverted, so finding broken links counts as a failed test.
                return !ret;
             }

            public override string Description
            {
                get { return "Scans for broken Snippets, ClickIts, etc"; }
            }

            public override string Caption
            {
                get { return "All ScreenLinks"; }
            }
           
        }

    #endregion


	}
}
