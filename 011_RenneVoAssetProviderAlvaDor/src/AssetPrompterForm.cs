using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RenneVo.Extensibility;
using RenneVo.AssetProviderAlvaDor.ProtocolProvider;

namespace RenneVo.AssetProviderAlvaDor
{
    /// <summary>
    /// Dialog with one tab per protocol that offers a selector or save-as control. OK follows the
    /// active control's IsOKEnabled; the URL comes from that control.
    /// </summary>
    public class AssetPrompterForm : Form
    {
        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly Button _ok = new Button { Text = "OK" };
        private readonly Button _cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        private readonly bool _saveAs;
        private string _url;

        private AssetPrompterForm(string title, bool saveAs, bool devOnly, IEnumerable<IProtocol> protocols, Func<IProtocol, ProtocolControl> getControl)
        {
            _saveAs = saveAs;
            Text = title;
            Width = 420;
            Height = 340;
            StartPosition = FormStartPosition.CenterParent;

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(_cancel);
            buttons.Controls.Add(_ok);
            Controls.Add(_tabs);
            Controls.Add(buttons);
            AcceptButton = _ok;
            CancelButton = _cancel;

            foreach (IProtocol p in protocols)
            {
                if (devOnly && !(p is KLProtocol)) continue;
                ProtocolControl control = getControl(p);
                if (control == null) continue;
                control.Dock = DockStyle.Fill;
                control.PPCStatusChanged += (s, e) => UpdateOK();
                control.PPCComplete += (s, e) => Complete();
                TabPage page = new TabPage(p.Caption);
                page.Controls.Add(control);
                _tabs.TabPages.Add(page);
            }

            _tabs.SelectedIndexChanged += (s, e) => UpdateOK();
            _ok.Click += (s, e) => Complete();
            Shown += (s, e) => UpdateOK();
        }

        private ProtocolControl ActiveControl
        {
            get { return _tabs.SelectedTab == null ? null : (ProtocolControl)_tabs.SelectedTab.Controls[0]; }
        }

        private void UpdateOK()
        {
            _ok.Enabled = ActiveControl != null && ActiveControl.IsOKEnabled;
        }

        private void Complete()
        {
            ProtocolControl control = ActiveControl;
            if (control == null || !control.IsOKEnabled) return;
            if (_saveAs && !control.OverwriteConfirm()) return;
            _url = control.GetURL();
            DialogResult = DialogResult.OK;
        }

        private static string Show(AssetPrompterForm f)
        {
            using (f)
            {
                // Owned by the active window of the program, as WinForms chooses it.
                return f.ShowDialog() == DialogResult.OK ? f._url : null;
            }
        }

        /// <summary>
        /// devOnly limits the choice to the development asset folder. Null when cancelled.
        /// </summary>
        public static string PromptForSaveAs(AssetType type, bool devOnly, IProtocol[] protocols, IAsset asset, string name)
        {
            return Show(new AssetPrompterForm("Save " + type + " As", true, devOnly, protocols, p => p.GetSaveAsControl(type, asset, name)));
        }

        public static string PromptForSelection(AssetType type, bool devOnly, IProtocol[] protocols)
        {
            return Show(new AssetPrompterForm("Select " + type, false, devOnly, protocols, p => p.GetSelectorControl(type)));
        }
    }
}
