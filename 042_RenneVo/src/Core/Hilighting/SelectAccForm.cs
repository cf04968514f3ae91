/*
 * Lists the accessible elements found under a screen point, lets the user pick one, and highlights
 * each element as it is selected. Prompt sets Target and Point and shows the dialog. Half a second
 * after construction, the timer calls FillList. FillList climbs from Target to the topmost element
 * below the desktop, walks that element and everything beneath it, and keeps the visible elements
 * whose bounds contain the point. Selecting a list item runs SetAcc, which fills the labels and
 * records SelectedAcc; Prompt returns that element only on OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RenneVo.AccessibleObject;
using System.Diagnostics;

namespace RenneVo.Core.Hilighting {
    public class SelectAccForm : Form {
        private System.ComponentModel.IContainer components;
        private ListBox listBox1;
        private Label label1;
        private Button btnOK;
        private Button btnCancel;
        private Timer timer1;
        private Label lbl1;
        private Label lbl4;
        private Label lblText1;
        private Label lblState;
        private Label lblText3;
        private Label lblText2;
        private Panel panelWorking;
        private Label label2;

        /// <summary>
        /// The timer is started here so the slow walk runs after the form is showing. The docked
        /// "Working..." panel covers the form until FillList hides it.
        /// </summary>
        public SelectAccForm() {
            this.InitializeComponent();
            this.timer1.Start();
            this.panelWorking.Dock = DockStyle.Fill;
        }
        public IAccessibleObject Target { get; set; }
        public IAccessibleObject SelectedAcc { get; set; }

        /// <summary>
        /// Cancel gives null. OK gives whatever SetAcc last stored, which is null if nothing was
        /// ever selected.
        /// </summary>
        public static IAccessibleObject Prompt(IAccessibleObject acc, Point point) {
            SelectAccForm selectAccForm = new SelectAccForm();
            selectAccForm.Target = acc;
            selectAccForm.Point = point;
            if (Animate.ShowDialogRight(selectAccForm, 20) == DialogResult.OK) {
                return selectAccForm.SelectedAcc;
            }
            return null;
        }

        protected Point Point { get; set; }
        /// <summary>
        /// One stopwatch is shared by the whole recursion, so the 30-second budget covers the
        /// entire walk, not each branch.
        /// </summary>
        private static IAccessibleObject[] GetAllAncestors(IAccessibleObject acc) {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            return GetAllAncestors(acc, stopwatch);
        }

        /// <summary>
        /// Returns acc followed by all its descendants in depth-first preorder. After 30 seconds
        /// every further call returns an empty array, which truncates the result. An exception
        /// discards this call's element and any children gathered so far, but the caller keeps its
        /// other branches.
        /// </summary>
        private static IAccessibleObject[] GetAllAncestors(IAccessibleObject acc, Stopwatch sw) {
            try {
                if (sw.ElapsedMilliseconds > 30000) {
                    return new IAccessibleObject[0];
                }
                List<IAccessibleObject> list = new List<IAccessibleObject>();
                list.Add(acc);
                foreach (IAccessibleObject acc2 in acc.Children) {
                    list.AddRange(GetAllAncestors(acc2, sw));
                }
                return list.ToArray();
            } catch (Exception) {
                return new IAccessibleObject[0];
            }
        }

        /// <summary>
        /// Returns null when target is null, the climb limit is hit, or anything throws. Otherwise
        /// it returns an array, possibly empty, in walk order.
        /// </summary>
        private static IAccessibleObject[] GetSurroundingAccs(IAccessibleObject target, Point point) {
            IAccessibleObject[] result;
            try {
                if (target == null) {
                    result = null;
                } else {
                    int climbs = 0;
                    // Climbs at most 50 parents to reach the topmost element below the desktop
                    // window. If the loop ends with climbs at 50, the result is null and the list
                    // stays empty.
                    while (climbs++ < 50) {
                        IAccessibleObject accessibleObject = target.NavigateParent();
                        if (accessibleObject == null || NodeLink.IsDesktopWindow(accessibleObject)) {
                            break;
                        }
                        target = accessibleObject;
                    }
                    // A break on the 50th pass also leaves climbs at 50, so that case yields null
                    // as well.
                    if (climbs >= 50) {
                        result = null;
                    } else {
                        List<IAccessibleObject> list = new List<IAccessibleObject>();
                        IAccessibleObject[] allAccs = SelectAccForm.GetAllAncestors(target);
                        Stopwatch stopwatch = new Stopwatch();
                        stopwatch.Start();
                        foreach (IAccessibleObject accessibleObject2 in allAccs) {
                            Rectangle? accLocation = accessibleObject2.accLocation;
                            // An element is kept only if it has a location, lacks the Invisible
                            // flag, and its rectangle contains the point. A separate 30-second
                            // budget bounds this filter pass.
                            if (accLocation != null && (accessibleObject2.accState & AccessibleStates.Invisible) == AccessibleStates.None && accLocation.Value.Contains(point)) {
                                list.Add(accessibleObject2);
                            }
                            if (stopwatch.ElapsedMilliseconds > 30000) {
                                break;
                            }
                        }
                        result = list.ToArray();
                    }
                }
            } catch (Exception) {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// The panel is hidden before the null check, so a failed search leaves an empty list. Each
        /// element lands in the first matching bucket only: text-like roles first, then non-empty
        /// value, name, description, and the rest. Walk order is kept within each bucket.
        /// </summary>
        private void FillList() {
            IAccessibleObject[] surroundingAccs = SelectAccForm.GetSurroundingAccs(this.Target, this.Point);
            this.panelWorking.Dock = DockStyle.None;
            this.panelWorking.Hide();
            if (surroundingAccs == null) {
                return;
            }
            List<AccHolder> withTextRole = new List<AccHolder>();
            List<AccHolder> withValue = new List<AccHolder>();
            List<AccHolder> withName = new List<AccHolder>();
            List<AccHolder> withDescription = new List<AccHolder>();
            List<AccHolder> others = new List<AccHolder>();
            foreach (IAccessibleObject accessibleObject in surroundingAccs) {
                if (accessibleObject.accRole == AccessibleRole.Text || accessibleObject.accRole == AccessibleRole.StaticText || accessibleObject.accRole == AccessibleRole.ComboBox || accessibleObject.accRole == AccessibleRole.Link || accessibleObject.accRole == AccessibleRole.PushButton) {
                    withTextRole.Add(new AccHolder(accessibleObject));
                } else if (!string.IsNullOrEmpty(accessibleObject.accValue)) {
                    withValue.Add(new AccHolder(accessibleObject));
                } else if (!string.IsNullOrEmpty(accessibleObject.accName)) {
                    withName.Add(new AccHolder(accessibleObject));
                } else if (!string.IsNullOrEmpty(accessibleObject.accDescription)) {
                    withDescription.Add(new AccHolder(accessibleObject));
                } else {
                    others.Add(new AccHolder(accessibleObject));
                }
            }
            this.listBox1.Items.AddRange(withTextRole.ToArray());
            this.listBox1.Items.AddRange(withValue.ToArray());
            this.listBox1.Items.AddRange(withName.ToArray());
            this.listBox1.Items.AddRange(withDescription.ToArray());
            this.listBox1.Items.AddRange(others.ToArray());
            // Setting index 0 raises SelectedIndexChanged, so the first item is highlighted and
            // becomes SelectedAcc right away.
            if (this.listBox1.Items.Count > 0) {
                this.listBox1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The timer is disabled first so the list is filled once only; FillList runs on the UI
        /// thread.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) {
            this.timer1.Enabled = false;
            this.FillList();
        }

        /// <summary>
        /// Double-clicking acts like OK, whose DialogResult closes the dialog.
        /// </summary>
        private void listBox1_MouseDoubleClick(object sender, MouseEventArgs e) {
            this.btnOK.PerformClick();
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e) {
            this.SetAcc();
        }

        /// <summary>
        /// Increments x and then picks a label: 1 gives lblText1, 2 gives lblText2, and 3 or more
        /// gives lblText3.
        /// </summary>
        private Label GetTextLabel(ref int x) {
            x++;
            if (x == 1) {
                return this.lblText1;
            }
            if (x == 2) {
                return this.lblText2;
            }
            return this.lblText3;
        }

        /// <summary>
        /// The labels are cleared, then filled in the order name, value, description, skipping
        /// empty texts. For example, with an empty name, value "5" and description "d", lblText1
        /// shows "5" and lblText2 shows "d".
        /// </summary>
        private void SetAcc() {
            if (this.listBox1.SelectedIndex < 0) {
                return;
            }
            IAccessibleObject acc = ((AccHolder)this.listBox1.Items[this.listBox1.SelectedIndex]).Acc;
            int labelIndex = 0;
            this.lblText1.Text = "";
            this.lblText2.Text = "";
            this.lblText3.Text = "";
            if (!string.IsNullOrEmpty(acc.accName)) {
                this.GetTextLabel(ref labelIndex).Text = acc.accName;
            }
            if (!string.IsNullOrEmpty(acc.accValue)) {
                this.GetTextLabel(ref labelIndex).Text = acc.accValue;
            }
            if (!string.IsNullOrEmpty(acc.accDescription)) {
                this.GetTextLabel(ref labelIndex).Text = acc.accDescription;
            }
            // State is shown as the flags enum's ToString text, or "-" only if that text is empty.
            // A highlight is drawn only when a location is known.
            this.lblState.Text = (string.IsNullOrEmpty(acc.accState.ToString()) ? "-" : acc.accState.ToString());
            if (acc.accLocation.HasValue) {
                Hilighter.Create(acc.accLocation.Value, Color.Firebrick, acc.accRole.ToString(), false, true, 100000.0);
            }
            this.SelectedAcc = acc;
        }

        /// <summary>
        /// Closing comes from the button's DialogResult, and SelectedAcc has already been set by
        /// SetAcc.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// components owns timer1, so disposing it also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter maps to btnOK and Esc to btnCancel through AcceptButton and CancelButton. The
        /// timer interval of 500 ms sets the delay before FillList runs.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.listBox1 = new ListBox();
            this.label1 = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.timer1 = new Timer(this.components);
            this.lbl1 = new Label();
            this.lbl4 = new Label();
            this.lblText1 = new Label();
            this.lblState = new Label();
            this.lblText3 = new Label();
            this.lblText2 = new Label();
            this.panelWorking = new Panel();
            this.label2 = new Label();
            this.panelWorking.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new Point(12, 12);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new Size(105, 95);
            this.listBox1.TabIndex = 0;
            this.listBox1.SelectedIndexChanged += new EventHandler(this.listBox1_SelectedIndexChanged);
            this.listBox1.MouseDoubleClick += new MouseEventHandler(this.listBox1_MouseDoubleClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(29, 13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0, 13);
            this.label1.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(211, 88);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(60, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(275, 88);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(60, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // lbl1
            // 
            this.lbl1.AutoEllipsis = true;
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new Point(123, 39);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new Size(33, 13);
            this.lbl1.TabIndex = 3;
            this.lbl1.Text = "Text:";
            // 
            // lbl4
            // 
            this.lbl4.AutoEllipsis = true;
            this.lbl4.AutoSize = true;
            this.lbl4.Location = new Point(123, 15);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new Size(37, 13);
            this.lbl4.TabIndex = 5;
            this.lbl4.Text = "State:";
            // 
            // lblText1
            // 
            this.lblText1.AutoEllipsis = true;
            this.lblText1.Location = new Point(167, 39);
            this.lblText1.Name = "lblText1";
            this.lblText1.Size = new Size(178, 15);
            this.lblText1.TabIndex = 7;
            // 
            // lblState
            // 
            this.lblState.AutoEllipsis = true;
            this.lblState.Location = new Point(167, 15);
            this.lblState.Name = "lblState";
            this.lblState.Size = new Size(178, 15);
            this.lblState.TabIndex = 8;
            // 
            // lblText3
            // 
            this.lblText3.AutoEllipsis = true;
            this.lblText3.Location = new Point(167, 69);
            this.lblText3.Name = "lblText3";
            this.lblText3.Size = new Size(178, 15);
            this.lblText3.TabIndex = 9;
            // 
            // lblText2
            // 
            this.lblText2.AutoEllipsis = true;
            this.lblText2.Location = new Point(167, 54);
            this.lblText2.Name = "lblText2";
            this.lblText2.Size = new Size(178, 15);
            this.lblText2.TabIndex = 10;
            // 
            // panelWorking
            // 
            this.panelWorking.Controls.Add(this.label2);
            this.panelWorking.Location = new Point(12, 111);
            this.panelWorking.Name = "panelWorking";
            this.panelWorking.Size = new Size(40, 15);
            this.panelWorking.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.Dock = DockStyle.Fill;
            this.label2.Location = new Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(40, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Working...";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // SelectAccForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(353, 126);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Controls.Add(this.panelWorking);
            this.Controls.Add(this.lblText2);
            this.Controls.Add(this.lblText3);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.lblText1);
            this.Controls.Add(this.lbl4);
            this.Controls.Add(this.lbl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listBox1);
            this.Font = new Font("Tahoma", 8.25F);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "SelectAccForm";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Select Screen Field (Click each list item to hilight)";
            this.TopMost = true;
            this.panelWorking.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
    /// <summary>
    /// Wraps an element for the list box, which displays ToString. The caption is the element's
    /// role name, fixed at construction.
    /// </summary>
    public class AccHolder {
        public AccHolder(IAccessibleObject acc) {
            this.Acc = acc;
            this.Caption = acc.accRole.ToString();
        }
        public IAccessibleObject Acc { get; set; }
        public string Caption { get; set; }

        public override string ToString() {
            return this.Caption;
        }
    }
}
