/*
 * Shows an appspace's RegWins and Connectors in two check-box grids as a modal dialog and hands
 * back the checked items. Import copies both collections into binding lists, binds them to the
 * grids and shows the dialog. On OK it walks each grid's rows and collects the checked items.
 * Checking or unchecking a RegWin resets every connector's check to whether some checked RegWin
 * has a snippet using it. Unchecking a connector still used by a checked RegWin is cancelled,
 * which keeps the connectors those RegWins need selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using RenneVo.Core;

namespace RenneVo.AppspaceEditor
{
    public class AppspaceImportForm : System.Windows.Forms.Form {

		/// <summary>
		/// Set by each Import call; being static, it holds the appspace of the most recent dialog.
		/// </summary>
		static Appspace _appspace;

        private System.ComponentModel.IContainer components;

        private Janus.Windows.EditControls.UIButton uiButton1;
        private Janus.Windows.EditControls.UIButton btnOK;
        private Janus.Windows.GridEX.GridEX gridConnectors;
        private Janus.Windows.GridEX.GridEX gridRegWins;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;


        public AppspaceImportForm() {
            InitializeComponent();
        }



        private void AppspaceImportForm_Load(object sender, EventArgs e) {
 

        }

		/// <summary>
		/// Returns true with the checked items on OK; on any other result it returns false with
		/// both arrays empty rather than null.
		/// </summary>
		public static bool Import(IWin32Window owner, Appspace appspace, out RegWin[] regWins, out Connector[] connectors) {
			_appspace = appspace;
			AppspaceImportForm dialog = new AppspaceImportForm();
			dialog.Text = dialog.Text += " " + appspace.ID;

			BindingList<RegWin> regWinList = new BindingList<RegWin>();
			foreach (RegWin i in appspace.RegWins) {
				regWinList.Add(i);
			}

			BindingList<Connector> connList = new BindingList<Connector>();
			foreach (Connector i in appspace.Connectors) {
				connList.Add(i);
			}

			dialog.gridRegWins.SetDataBinding(regWinList, null);
			dialog.gridConnectors.SetDataBinding(connList, null);

			DialogResult result = dialog.ShowDialog(owner);
			Application.DoEvents();
			if (result == DialogResult.OK) {
				List<Connector> connectorList = new List<Connector>();

				foreach (GridEXRow row in dialog.gridConnectors.GetRows()) {
					if (row.IsChecked) {
						Connector connector = (Connector)row.DataRow;
						connectorList.Add(connector);
					}
				}
				connectors = connectorList.ToArray();

				List<RegWin> regWinList2 = new List<RegWin>();

				foreach (GridEXRow row in dialog.gridRegWins.GetRows()) {
					if (row.IsChecked) {
						RegWin regWin = (RegWin)row.DataRow;
						regWin.BoundToCollection = null;
						regWinList2.Add(regWin);
					}
				}
				regWins = regWinList2.ToArray();
				return true;
			}

			regWins = new RegWin[0];
			connectors = new Connector[0];
			return false;
		}

	

		/// <summary>
		/// Returns true at the first snippet, in any checked RegWin, whose ConnectorID equals c.ID,
		/// and false when no RegWin is checked.
		/// </summary>
		bool IsConnectorRequired(Connector c) {
			foreach (GridEXRow regWinRow in gridRegWins.GetCheckedRows()) {
				
				foreach (Snippet snippet in ((RegWin)regWinRow.DataRow).Snippets) {
					if (snippet.ConnectorID == c.ID)
						return true;
				}
			}
			return false;
		}
	

        /// <summary>
        /// Recomputes every connector row, so connectors checked by hand but not used are unchecked
        /// too; e.g. if the only checked RegWin has snippets using connectors 3 and 5, exactly
        /// those two stay checked.
        /// </summary>
        private void gridRegWins_RowCheckStateChanged(object sender, RowCheckStateChangeEventArgs e) {
			foreach (GridEXRow row in gridConnectors.GetRows()) {
				Connector c = (Connector)row.DataRow;
				row.IsChecked = IsConnectorRequired(c);
			}
        }

        private void gridConnectors_RowCheckStateChanging(object sender, RowCheckStateChangingEventArgs e) {
			// A row that is about to be checked passes; only an uncheck is vetted.
			if (!e.Row.IsChecked)
				return;

			Connector c = (Connector)e.Row.DataRow;
			foreach (GridEXRow regWinRow in gridRegWins.GetCheckedRows()) {

				foreach (Snippet snippet in ((RegWin)regWinRow.DataRow).Snippets) {
					if (snippet.ConnectorID == c.ID)
						e.Cancel = true;
				}
			}

			_appspace.Connectors.ContainsKey(c.ID);
			gridConnectors.Refresh();
		}



        protected override void Dispose(bool disposing) {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }




		private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppspaceImportForm));
			Janus.Windows.GridEX.GridEXLayout gridConnectors_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			Janus.Windows.GridEX.GridEXLayout gridRegWins_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			this.uiButton1 = new Janus.Windows.EditControls.UIButton();
			this.btnOK = new Janus.Windows.EditControls.UIButton();
			this.gridConnectors = new Janus.Windows.GridEX.GridEX();
			this.gridRegWins = new Janus.Windows.GridEX.GridEX();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.gridConnectors)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridRegWins)).BeginInit();
			this.SuspendLayout();
			// 
			// uiButton1
			// 
			this.uiButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.uiButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.uiButton1.HighlightActiveButton = false;
			this.uiButton1.Location = new System.Drawing.Point(302, 183);
			this.uiButton1.Name = "uiButton1";
			this.uiButton1.ShowFocusRectangle = false;
			this.uiButton1.Size = new System.Drawing.Size(64, 24);
			this.uiButton1.TabIndex = 40;
			this.uiButton1.Text = "Cancel";
			this.uiButton1.UseThemes = false;
			this.uiButton1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.HighlightActiveButton = false;
			this.btnOK.Location = new System.Drawing.Point(233, 183);
			this.btnOK.Name = "btnOK";
			this.btnOK.ShowFocusRectangle = false;
			this.btnOK.Size = new System.Drawing.Size(64, 24);
			this.btnOK.TabIndex = 39;
			this.btnOK.Text = "Import";
			this.btnOK.UseThemes = false;
			this.btnOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// gridConnectors
			// 
			this.gridConnectors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gridConnectors.ColumnAutoResize = true;
			this.gridConnectors.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			gridConnectors_DesignTimeLayout.LayoutString = resources.GetString("gridConnectors_DesignTimeLayout.LayoutString");
			this.gridConnectors.DesignTimeLayout = gridConnectors_DesignTimeLayout;
			this.gridConnectors.FocusStyle = Janus.Windows.GridEX.FocusStyle.Solid;
			this.gridConnectors.Font = new System.Drawing.Font("Tahoma", 8F);
			this.gridConnectors.GridLines = Janus.Windows.GridEX.GridLines.Horizontal;
			this.gridConnectors.GroupByBoxFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.FlatBorderless;
			this.gridConnectors.GroupByBoxVisible = false;
			this.gridConnectors.GroupIndent = 26;
			this.gridConnectors.GroupRowFormatStyle.BackColor = System.Drawing.Color.Empty;
			this.gridConnectors.GroupRowFormatStyle.BackColorGradient = System.Drawing.Color.Empty;
			this.gridConnectors.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.Outlook;
			this.gridConnectors.Indent = 26;
			this.gridConnectors.Location = new System.Drawing.Point(193, 34);
			this.gridConnectors.Name = "gridConnectors";
			this.gridConnectors.Size = new System.Drawing.Size(173, 137);
			this.gridConnectors.TabIndex = 42;
			this.gridConnectors.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.gridConnectors.RowCheckStateChanging += new Janus.Windows.GridEX.RowCheckStateChangingEventHandler(this.gridConnectors_RowCheckStateChanging);
			// 
			// gridRegWins
			// 
			this.gridRegWins.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gridRegWins.ColumnAutoResize = true;
			this.gridRegWins.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			gridRegWins_DesignTimeLayout.LayoutString = resources.GetString("gridRegWins_DesignTimeLayout.LayoutString");
			this.gridRegWins.DesignTimeLayout = gridRegWins_DesignTimeLayout;
			this.gridRegWins.FocusStyle = Janus.Windows.GridEX.FocusStyle.Solid;
			this.gridRegWins.Font = new System.Drawing.Font("Tahoma", 8F);
			this.gridRegWins.GridLines = Janus.Windows.GridEX.GridLines.Horizontal;
			this.gridRegWins.GroupByBoxFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.FlatBorderless;
			this.gridRegWins.GroupByBoxVisible = false;
			this.gridRegWins.GroupIndent = 26;
			this.gridRegWins.GroupRowFormatStyle.BackColor = System.Drawing.Color.Empty;
			this.gridRegWins.GroupRowFormatStyle.BackColorGradient = System.Drawing.Color.Empty;
			this.gridRegWins.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.Outlook;
			this.gridRegWins.Indent = 26;
			this.gridRegWins.Location = new System.Drawing.Point(12, 34);
			this.gridRegWins.Name = "gridRegWins";
			this.gridRegWins.Size = new System.Drawing.Size(173, 137);
			this.gridRegWins.TabIndex = 43;
			this.gridRegWins.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.gridRegWins.RowCheckStateChanged += new Janus.Windows.GridEX.RowCheckStateChangeEventHandler(this.gridRegWins_RowCheckStateChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(52, 13);
			this.label1.TabIndex = 44;
			this.label1.Text = "RegWins ";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(193, 15);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(62, 13);
			this.label2.TabIndex = 45;
			this.label2.Text = "Connectors";
			// 
			// AppspaceImportForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(379, 219);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.gridRegWins);
			this.Controls.Add(this.gridConnectors);
			this.Controls.Add(this.uiButton1);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "AppspaceImportForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import From";
			this.Load += new System.EventHandler(this.AppspaceImportForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.gridConnectors)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridRegWins)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
    }
}
