/*
 * A crosshair button that lets the user drag the pointer onto any on-screen element and pick its
 * accessible object. A left press followed by a move starts a Windows Forms drag-and-drop, which
 * blocks inside PerformDrag until the drop. While it runs, QueryContinueDrag fires repeatedly;
 * each pass looks up the accessible object under the cursor and outlines it with one reused
 * HilighterSingle. On drop, the last outlined object becomes the selection. Holding Ctrl opens a
 * prompt instead, and Escape cancels. Host events can veto the drag (TrackConfirm), suppress
 * outlining of an element (TrackQueryShow), and observe the start, the first outline and
 * completion.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RenneVo.AccessibleObject;

namespace RenneVo.Core.Hilighting
{
    public class HilighterDragControl : UserControl
    {
        public event EventHandler TrackComplete;
        public event EventHandler TrackStarted;
        public event CancelEventHandler TrackQueryShow;
        public event CancelEventHandler TrackConfirm;
        public event EventHandler TrackFirstHilight;

        #region Fields

        [DefaultValue("Crosshair Selector")]
        private string _messageNormal = "Crosshair Selector";

        [DefaultValue("Drop on target to select")]
        private string _messageDragging = "Drop on target to select";

        [DefaultValue("Drag to target to select")]
        private string _messageHover = "Drag to target to select";

        private Color _hilightColor = Color.Firebrick;
        private bool _dragInProgress;
        private Cursor _dragCursor;
        private bool _dragCancelled;
        private IAccessibleObject _onDeckAcc;
        private IAccessibleObject _currentAcc;
        private Rectangle _onDeckRect;
        private Rectangle _nowShowingRect;
        private Rectangle _hoverRect;
        private string _nowShowingRole;
        /// <summary>
        /// One instance is created at the first outline and then moved to each new target. It can
        /// be closed but still non-null, and Move reopens it.
        /// </summary>
        private HilighterSingle _currentHilighter;
        private IAccessibleObject _selectedAccessibleObject;
        private IAccessibleObject _queryAccessibleObject;
        /// <summary>
        /// Remembers the Ctrl state from the previous pass, so the tip and color change only when
        /// Ctrl is pressed or released, not on every pass.
        /// </summary>
        private bool _wasControlPressed;
        private const string CONTROLDROPTEXT = "** Ctrl+Drop lists all screen fields which contain\n** the point at the cursor drop location.";

        private IContainer components;
        private PictureBox picDragTarget;
        private ImageList imageList1;
        private Label lblText;
        private Panel panel1;

        #endregion

        #region Ctor-Dtor-Init

        public HilighterDragControl()
        {
            InitializeComponent();
            picDragTarget.Image = imageList1.Images[0];
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = System.Drawing.Color.Transparent;
            lblText.Text = _messageNormal;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HilighterDragControl));
            this.picDragTarget = new System.Windows.Forms.PictureBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblText = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.picDragTarget)).BeginInit();
            this.SuspendLayout();
            // 
            // picDragTarget
            // 
            this.picDragTarget.BackColor = System.Drawing.Color.Transparent;
            this.picDragTarget.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picDragTarget.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picDragTarget.Dock = System.Windows.Forms.DockStyle.Left;
            this.picDragTarget.Location = new System.Drawing.Point(0, 0);
            this.picDragTarget.Name = "picDragTarget";
            this.picDragTarget.Size = new System.Drawing.Size(32, 40);
            this.picDragTarget.TabIndex = 0;
            this.picDragTarget.TabStop = false;
            this.picDragTarget.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.picDragTarget_QueryContinueDrag);
            this.picDragTarget.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picDragTarget_MouseDown);
            this.picDragTarget.MouseEnter += new System.EventHandler(this.picDragTarget_MouseEnter);
            this.picDragTarget.MouseLeave += new System.EventHandler(this.picDragTarget_MouseLeave);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "SniperIcon.ico");
            this.imageList1.Images.SetKeyName(1, "SniperIconHover.ico");
            this.imageList1.Images.SetKeyName(2, "GreenHilighterIcon.ico");
            // 
            // lblText
            // 
            this.lblText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblText.Location = new System.Drawing.Point(32, 0);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(76, 40);
            this.lblText.TabIndex = 1;
            this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(32, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(0, 40);
            this.panel1.TabIndex = 2;
            // 
            // HilighterDragControl
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.picDragTarget);
            this.Name = "HilighterDragControl";
            this.Size = new System.Drawing.Size(108, 40);
            this.EnabledChanged += new System.EventHandler(this.HilighterDragControl_EnabledChanged);
            ((System.ComponentModel.ISupportInitialize)(this.picDragTarget)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Button drag

        private void picDragTarget_MouseDown(object sender, MouseEventArgs e)
        {
            // MouseMove is attached only after a left press. The move handler detaches it at once,
            // so each press can start at most one drag.
            if (e.Button != MouseButtons.Left) return;
            picDragTarget.MouseMove += this.picDragTarget_MouseMove;
        }

        private void picDragTarget_MouseMove(object sender, MouseEventArgs e)
        {
            picDragTarget.MouseMove -= this.picDragTarget_MouseMove;
            // The handler is already detached even if this move has no left button, so a new press
            // is needed before a drag can start.
            if (e.Button != MouseButtons.Left) return;

            // drop actions pending?
            if (!this.OnConfirm())
                return;
                    // Clicked and dragged off of the drag target, initiate a drag
            this.PerformDrag();
        }

        #endregion

        #region Drag

        public bool IsBusy
        {
            get { return this._dragInProgress; }
        }

        private void PerformDrag()
        {
            // Clears every value left from the previous drag so that a stale object or rectangle
            // cannot become the selection.
            _currentAcc = null;
            _currentHilighter = null;
            _hoverRect = Rectangle.Empty;
            _nowShowingRect = Rectangle.Empty;
            _nowShowingRole = null;
            _onDeckAcc = null;
            _onDeckRect = Rectangle.Empty;
            _selectedAccessibleObject = null;
            _dragCancelled = false;

            picDragTarget.Image = null;
            picDragTarget.Refresh();
            if (Cursor.Current != DragCursor)
                Cursor.Current = DragCursor;
            picDragTarget.GiveFeedback += picDragTarget_GiveFeedback;
            lblText.Text = MessageDragging;
            Application.DoEvents();
            this.OnStarted();
            // Set just before DoDragDrop so that MouseEnter and MouseLeave leave the label alone
            // during the drag. DoDragDrop returns only when the drag ends, so the cursor position
            // read next is the drop point.
            _dragInProgress = true;
            picDragTarget.DoDragDrop(this, DragDropEffects.Copy);
            var dropLocation = Cursor.Position;

            // reset remmants
            _dragInProgress = false;
            lblText.Text = MessageNormal;
            picDragTarget.Image = imageList1.Images[0];
            Application.DoEvents();

            // now that the drag has completed, lets show our selection if there is one
            if (_dragCancelled)
            {
                _selectedAccessibleObject = null;
            }
            else if (Utility.IsControlKeyPressed)
            {
                // The outline is closed before the prompt so it is gone while the user picks from
                // the list. The Close after the branches then returns at once.
                if (_currentHilighter != null)
                    _currentHilighter.Close();

                // The prompt receives the last outlined object and the drop point and returns the
                // chosen object as the selection.
                _selectedAccessibleObject = SelectAccForm.Prompt(_currentAcc, dropLocation);
            }
            else
            {
                _selectedAccessibleObject = _currentAcc;
            }

            if (_currentHilighter != null)
                _currentHilighter.Close();

            this.OnComplete();
        }

        private void picDragTarget_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            e.UseDefaultCursors = false;
            Cursor.Current = DragCursor;
        }

        #endregion

        #region Cursor

        public Cursor DragCursor
        {
            get
            {
                if (this._dragCursor == null)
                {
                    // Built lazily from image 1, the hover icon, and cached, so later calls reuse
                    // the same cursor.
                    this._dragCursor = new Cursor(new Bitmap(imageList1.Images[1]).GetHicon());
                }
                return this._dragCursor;
            }
        }

        public bool DragCancelled
        {
            get { return this._dragCancelled; }
        }

        private void picDragTarget_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            // Drop is left alone so the drag finishes normally. Cancel or Escape ends the drag and
            // records the cancel, so PerformDrag clears the selection. Every other pass re-checks
            // the element under the cursor.
            if (e.Action == DragAction.Drop)
                return;
            if (e.Action == DragAction.Cancel || e.EscapePressed)
            {
                e.Action = DragAction.Cancel;
                _dragCancelled = true;
                return;
            }
            if (Cursor.Current != DragCursor)
                Cursor.Current = DragCursor;
            this.HilightCurrentNode(Cursor.Position);
        }

        #endregion

        #region Layout config
        // ReSharper disable UnusedMember.Global
        public string MessageNormal
        {
            get { return _messageNormal; }
            // Unlike the other message properties, this one updates the label at once;
            // MessageDragging and MessageHover apply only the next time they are shown.
            set { lblText.Text = _messageNormal = value; }
        }
        // ReSharper restore UnusedMember.Global

        public string MessageDragging
        {
            get { return _messageDragging; }
            set { _messageDragging = value; }
        }

        public string MessageHover
        {
            get { return _messageHover; }
            set { _messageHover = value; }
        }

        public ContentAlignment MessageAlign
        {
            get { return lblText.TextAlign; }
            set { lblText.TextAlign = value; }
        }

        public int MessageOffset
        {
            get { return this.panel1.Size.Width; }
            // panel1 is docked left between the icon and the label, so its width shifts the text
            // right by this many pixels.
            set { this.panel1.Size = new Size(value, this.panel1.Size.Height); }
        }

        public Color MessageColor
        {
            get { return lblText.ForeColor; }
            set { lblText.ForeColor = value; }
        }

        // ReSharper disable UnusedMember.Global
        [Browsable(false)]
        public IAccessibleObject SelectedAccessibleObject { get { return this._selectedAccessibleObject; } }

        [Browsable(false)]
        public IAccessibleObject QueryAccessibleObject { get { return this._queryAccessibleObject; } }
        // ReSharper restore UnusedMember.Global


        public Color HilightColor
        {
            get { return this._hilightColor; }
            // Color.Empty falls back to Firebrick, so the outline always gets a visible color.
            set { this._hilightColor = value != Color.Empty ? value : Color.Firebrick; }
        }
        #endregion

        #region View

        private void HilightCurrentNode(Point onDeckPoint)
        {
            bool isControl = (ModifierKeys & Keys.Control) != 0;
            // On the pass where Ctrl is first seen, the open outline switches to the Ctrl+Drop
            // hint and Plum. On the first pass without it, the normal color and the role text come
            // back.
            if (isControl)
            {
                if (!_wasControlPressed)
                {
                    _wasControlPressed = true;
                    // update hilighter display if available
                    if (_currentHilighter != null)
                    {
                        _currentHilighter.ChangeTip(CONTROLDROPTEXT, Rectangle.Empty);
                        _currentHilighter.Color = Color.Plum;
                    }
                }
            }
            else if (_wasControlPressed)
            {
                // remove control related
                // update hilighter display if available
                if (_currentHilighter != null)
                {
                    _currentHilighter.Color = _hilightColor;
                    _currentHilighter.ChangeTip(_currentAcc != null ? _currentAcc.accRole.ToString() : null, Rectangle.Empty);
                }
                _wasControlPressed = false;
            }
            _onDeckAcc = GenericAccessibleObjectFactory.Default.AccessibleObjectFromPoint(onDeckPoint);
            // The method stops without changing the outline when there is no object, no location,
            // or an empty location.
            if (_onDeckAcc == null) return;
            var rect = _onDeckAcc.accLocation;
            if (rect == null) return;
            _onDeckRect = rect.Value;
            if (_onDeckRect == Rectangle.Empty) return;
            var role = Enum.GetName(typeof(AccessibleRole), _onDeckAcc.accRole);
            // The same rectangle and role with an open outline means nothing to redraw.
            if (_onDeckRect == _nowShowingRect && role == _nowShowingRole &&
                _currentHilighter != null && !_currentHilighter.Closed)
                return;

            // A new rectangle with the role already shown takes two passes. For example, moving
            // from button R1 to button R2, the first pass records R2 in _hoverRect, closes the
            // outline and clears _currentAcc. The next pass finds R2 equal to _hoverRect and goes
            // on to show it through Move. A different role skips this step and is shown on the
            // first pass.
            if (_onDeckRect != _hoverRect && role == _nowShowingRole)
            {
                _hoverRect = _onDeckRect;
                if (_currentHilighter != null)
                    _currentHilighter.Close();
                _currentAcc = null;
                return;
            }

            _queryAccessibleObject = _onDeckAcc;
            // A handler that cancels removes the outline and clears _currentAcc, so dropping here
            // selects nothing.
            if (OnQueryShow())
            {
                if (_currentHilighter != null)
                    _currentHilighter.Close();
                _currentAcc = null;
                return;
            }

            _nowShowingRect = _onDeckRect;
            _nowShowingRole = role;
            Rectangle targetRect = _nowShowingRect;

            if (_currentHilighter == null) // - start
            {
                this.OnFirstHilight();
                // The tip sits at the cursor. The outline also closes on a hook mouse or key event
                // and after 10000 ms; each Move below resets that timer and redraws it.
                _currentHilighter = new HilighterSingle(targetRect, _hilightColor, isControl ? CONTROLDROPTEXT : role, true, true, 10000);
            }
            else
            {
                _currentHilighter.Move(targetRect, role);
            }
            _currentAcc = _onDeckAcc;
        }

        #endregion

        #region State

        private void HilighterDragControl_EnabledChanged(object sender, EventArgs e)
        {
            if (Enabled)
            {
                picDragTarget.Image = imageList1.Images[0];
            }
            else
            {
                // When disabled, the icon is shown through Utility.SaturateImage with a value of
                // 0.
                picDragTarget.Image = Utility.SaturateImage(imageList1.Images[0], 0);
            }
        }

        #endregion

        #region Event Raiser

        public void OnComplete()
        {
            if (this.TrackComplete != null)
            {
                this.TrackComplete(this, EventArgs.Empty);
            }
        }

        public void OnFirstHilight()
        {
            if (TrackFirstHilight != null)
            {
                this.TrackFirstHilight(this, EventArgs.Empty);
            }
        }

        // ReSharper disable once IdentifierTypo
        public bool OnQueryShow()
        {
            // Returning true suppresses the outline. With no subscriber the result is false, so
            // every element is outlined; a handler suppresses one by setting Cancel.
            bool result;
            // CancelEventArgs starts with Cancel false, so a handler that ignores the flag allows
            // the outline.
            var e = new CancelEventArgs(false);
            if (this.TrackQueryShow != null)
            {
                this.TrackQueryShow(this, e);
                result = e.Cancel;
            }
            else
            {
                result = false;
            }
            return result;
        }

        public void OnStarted()
        {
            if (this.TrackStarted != null)
            {
                this.TrackStarted(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// As with OnQueryShow, with no subscriber the drag is allowed. A handler blocks it by
        /// setting Cancel.
        /// </summary>
        public bool OnConfirm()
        {
            if (this.TrackConfirm != null)
            {
                var e = new CancelEventArgs();
                this.TrackConfirm(this, e);
                return (!e.Cancel);
            }
            else
            {
                return true;
            }
        }

        #endregion
        
        private void picDragTarget_MouseEnter(object sender, EventArgs e)
        {
            // Ignored while disabled or dragging, so the dragging message stays on the label until
            // the drop.
            if (!this.Enabled || this._dragInProgress)
                return;
            picDragTarget.Image = imageList1.Images[1];
            lblText.Text = _messageHover;
        }

        private void picDragTarget_MouseLeave(object sender, EventArgs e)
        {
            if (!this.Enabled || this._dragInProgress)
                return;
            picDragTarget.Image = imageList1.Images[0];
            lblText.Text = _messageNormal;
        }
    }
}
