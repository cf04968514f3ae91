/*
 * A user control implementing IXModelPrompter that lists the supplied IXModel items and lets the
 * user choose one. Init fills the list and keeps the two handlers that selection and double-click
 * then call, so Init has to run before the user interacts. With exactly one model the choice is
 * implicit: IsXModelReady is true and GetXModelURI returns that model's URL without any selection.
 * Each row is owner-drawn, with the model's ID in bold and its description beneath.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RenneVo.Extensibility;

namespace RenneVo.Core
{
    public class XModelPrompter : UserControl, IXModelPrompter
    {
        private IContainer components = null;
        private ListBox listBox1;

        public XModelPrompter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts empty so IsXModelReady works before Init.
        /// </summary>
        IXModel[] _xmodels = new IXModel[0];
        IXModelPrompterReadyHandler _readyHandler;
        IXModelPrompterAutoNextHandler _autoNextHandler;
        public void Init(IXModel[] xmodels, IXModelPrompterReadyHandler readyHandler, IXModelPrompterAutoNextHandler autoNextHandler)
        {
            _xmodels = xmodels;
            _readyHandler = readyHandler;
            _autoNextHandler = autoNextHandler;

            foreach (IXModel x in xmodels)
            {
                // Items are appended to whatever the list already holds. The IXModel objects
                // themselves are stored, so DrawItem and GetXModelURI can cast them back.
                this.listBox1.Items.Add(x);
            }
        }

        public UserControl GetControl()
        {
            return this;
        }
        public bool IsXModelReady()
        {
            // Ready with a single model even when nothing is selected; with zero models it needs a
            // selection, which an empty list can't provide.
            return _xmodels.Length == 1 ||  listBox1.SelectedItem != null;
        }

        public String Title
        {
            get { return "Select Operation"; }
        }

        public String Subtitle
        {
            get { return "The list below contains all the operations supported by the selected action.  Please choose one of the operations and click Next."; }
        }

        public string GetXModelURI()
        {
            // Throws rather than returning a URL when there is neither a single model nor a
            // selection.
            if (!IsXModelReady())
            {
                throw new Exception("GetXModelURI cannot be called when IsXModelReady returns false");
            }
            if (_xmodels.Length == 1)
            {
                return _xmodels[0].URL;
            }
            return ((IXModel)listBox1.SelectedItem).URL;
        }

        private void listBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            IXModel xmodel = (IXModel)((ListBox)sender).Items[e.Index];
            e.DrawBackground();
            // The description is drawn with a leading line break so it starts one line below the
            // bold ID, which is drawn at the same 4-pixel inset. The selected row uses the
            // highlight text color; other rows use the item's fore color.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                e.Graphics.DrawString(Environment.NewLine + xmodel.Description,
                    this.Font,
                    SystemBrushes.HighlightText,
                    new RectangleF(e.Bounds.Left + 4, e.Bounds.Top + 4, e.Bounds.Width - 8, e.Bounds.Height - 8),
                    StringFormat.GenericDefault);

                e.Graphics.DrawString(xmodel.ID,
                    new Font(this.Font, FontStyle.Bold),
                    SystemBrushes.HighlightText,
                    e.Bounds.Left + 4, e.Bounds.Top + 4);
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(Environment.NewLine + xmodel.Description,
                        this.Font,
                        brush,
                        new RectangleF((float)e.Bounds.Left + 4, (float)e.Bounds.Top + 4, e.Bounds.Width - 8, e.Bounds.Height - 8),
                        StringFormat.GenericDefault);

                    e.Graphics.DrawString(xmodel.ID,
                        new Font(this.Font, FontStyle.Bold),
                        brush,
                        e.Bounds.Left + 4, e.Bounds.Top + 4);
                }
            }
            e.DrawFocusRectangle();
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the selection is cleared; only a real selection notifies
            // the ready handler.
            if (listBox1.SelectedIndex >= 0)
            {
                _readyHandler.ReadyChanged();
            }
        }

        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex >= 0)
            {
                // Double-clicking a row asks the auto-next handler to move on with that selection.
                _autoNextHandler.AutoNext();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A row height of 44 leaves room for the ID line and the description inside the 4-pixel
        /// insets. Dock Fill means the list's fixed location and size give way to the control's
        /// 15-pixel padding.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBox1 = new ListBox();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.Dock = DockStyle.Fill;
            this.listBox1.DrawMode = DrawMode.OwnerDrawFixed;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 44;
            this.listBox1.Location = new Point(15, 15);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(312, 147);
            this.listBox1.TabIndex = 0;
            this.listBox1.DrawItem += new DrawItemEventHandler(this.listBox1_DrawItem);
            this.listBox1.SelectedIndexChanged += new EventHandler(this.listBox1_SelectedIndexChanged);
            this.listBox1.DoubleClick += new EventHandler(this.listBox1_DoubleClick);
            // 
            // XModelPrompter
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.listBox1);
            this.Name = "XModelPrompter";
            this.Padding = new Padding(15);
            this.Size = new Size(342, 177);
            this.ResumeLayout(false);
        }
    }
}
