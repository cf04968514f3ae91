/*
 * Shows one screen item as a movable control on the simulated screen, and adds property-grid
 * support for a field's colors. The control copies the item's location, size and edit style. For a
 * field whose edit style is TextBox it hosts one EditBox. It then keeps itself in step through the
 * item's PropertyChanged event. Design mode and runtime mode differ per child control: design mode
 * adds drag handlers and a disabled edit box, runtime mode restores them. An accessibility object
 * reports the item's value, name and role. FieldColors wraps a field's two text box colors. Its
 * editor opens a color dialog seeded with the colors under the field, most frequent first, and its
 * converter prints them as text.
 */
using Janus.Windows.GridEX.EditControls;
using RenneVo.CefWow.UserControls;
using RenneVo.Core;
using RenneVo.Core.FindIts;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RenneVo.ScreenSimulator
{
    public class ScreenItemControl : DesignTimeControl
    {
        /// <summary>
        /// ScreenItem is assigned before EditStyle because the EditStyle setter reads ScreenItem to
        /// build the text box. AutoSize is turned off so the size copied from the item is not
        /// changed by the control's own content.
        /// </summary>
        public ScreenItemControl(ScreenItem screenItem,PickBox pb,bool designMode) :base(pb,designMode,screenItem)
        {
            ScreenItem = screenItem;
            Location = screenItem.Location;
            Size = screenItem.Size;
            EditStyle=  screenItem.EditStyle;
            screenItem.PropertyChanged += FieldPropertyChangedHandler;
            AutoScaleMode = AutoScaleMode.None;
            AutoSize = false;
            
        }

        /// <summary>
        /// Only at runtime is the item's ItemClickHandler called. In design mode a click goes to
        /// the base class alone, for selection and dragging.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (!IsDesignMode)
                if (ScreenItem.ItemClickHandler != null)
                    ScreenItem.ItemClickHandler(this, e);
            base.OnClick(e);
        }

        /// <summary>
        /// Gets or sets The underlying Screen item
        /// </summary>
        public ScreenItem ScreenItem { get; set; }

        /// <summary>
        /// A TextBox style replaces all children with a new EditBox filled from the field. Any
        /// other style removes all children. For TextBox, ScreenItem must be a ScreenItemField or
        /// the cast throws.
        /// </summary>
        public EditStyle EditStyle
        {
            set
            {
               if(value == EditStyle.TextBox)
                {
                    var ff = (ScreenItemField)ScreenItem;
                    TextBoxInit(ff);
                    TextBoxUpdate(ff.Value, ff.TextboxFont, ff.TextboxColorBack, ff.TextboxColorText);

                }
               else
                {
                    TextBoxClear();
                }
                    
            }
        }


        /// <summary>
        /// A field with a non-default edit style reads from and writes to the hosted EditBox, so
        /// GetTextbox throws if no box is present. A field with the default style reads its stored
        /// Value and ignores writes. A non-field returns an empty string.
        /// </summary>
        public string RuntimeValue
        {
            get
            {
                if(ScreenItem is ScreenItemField)
                {
                    if (ScreenItem.EditStyle != default(EditStyle))
                    {
                        return GetTextbox().Text;
                    }
                    else
                    {
                        return ((ScreenItemField)ScreenItem).Value;
                    }                    
                }
                return "";

            }
            set
            {
                if (ScreenItem is ScreenItemField)
                {
                    if (ScreenItem.EditStyle != default(EditStyle))
                    {
                        GetTextbox().Text = value;
                    }                   
                }
            }
        }


        /// <summary>
        /// Runs once per child control, so the handlers are added or removed exactly once per call.
        /// Calling it twice with true would attach the mouse handlers twice.
        /// </summary>
        public override void SetSpecificDesignMode(bool value)
        {
        

            foreach(Control c in Controls)
            {             
                if (value)
                {                   
                    // _oldCursor is one field shared by all children, so after the loop it holds
                    // the cursor of the last child. Switching back restores that one cursor to
                    // every child.
                    _oldCursor = c.Cursor;
                    c.Cursor = Cursors.SizeAll;
                    c.MouseDown += MouseDownHandler;
                    c.MouseUp += MouseUpHandler;
                    c.Click += ClickHandler;

                    if(c is EditBox)
                    {
                        var ff = (ScreenItemField)ScreenItem;
                        c.Visible = false;
                        c.Visible = true;
                        var eb = (EditBox)c;
                        // Focus is moved to the next control before the box is disabled, so no
                        // disabled control keeps the keyboard focus.
                        if (eb.Focused)
                        {
                            eb.SelectNextControl(this, true, false, true, true);
                        }
                        eb.Enabled = false;
                        // The disabled colors are set equal to the normal ones, so the disabled
                        // box looks the same as it does at runtime.
                        eb.BackColor = ff.TextboxColorBack;
                        eb.ForeColor = ff.TextboxColorText;
                        // In design mode the box shows the field's stored Value, not text typed at
                        // runtime.
                        eb.Text = ff.Value;
                        eb.DisabledBackColor = ff.TextboxColorBack;
                        eb.DisabledForeColor = ff.TextboxColorText;
                        ResizeIt();                      
                        c.Refresh();
                    }
                }
                else
                {
                    c.Cursor = _oldCursor;
                 
                    c.MouseDown -= MouseDownHandler;
                    c.MouseUp -= MouseUpHandler;
                    c.Click -= ClickHandler;

                    if (c is EditBox)
                    {
                        var ff = (ScreenItemField)ScreenItem;
                        var eb = (EditBox)c;
                        eb.Enabled = true;
                        eb.BackColor = ff.TextboxColorBack;
                        eb.ForeColor = ff.TextboxColorText;
                        eb.DisabledBackColor = ff.TextboxColorBack;
                        eb.DisabledForeColor = ff.TextboxColorText;
                    }
                          
                    ResizeIt();
                    
                }
            }

        }

        /// <summary>
        /// Updates are skipped while the PickBox is dragging, and only ScreenItemField senders are
        /// handled. Property names the switch does not list are ignored.
        /// </summary>
        private void FieldPropertyChangedHandler(object sender, EventArgsProperty e)
        {
            if (this.PB.IsDragging)
                return;
            if (sender is ScreenItemField)
            {
                ScreenItemField sf = (ScreenItemField)sender;
            
                switch (e.PropertyName)
                {
                    case ("EditStyle"):
                        // Rebuilds or removes the text box, then calls UpdateFormUnderneath.
                        this.EditStyle = sf.EditStyle;
                        UpdateFormUnderneath();
                        break;
                    case ("Value"):
                        // The update runs through SafeCall under a label. The control is then
                        // selected again in the PickBox.
                        SafeCall.Call("FieldValueUpdater", () => {
                            TextBoxUpdate(sf.Value, sf.TextboxFont, sf.TextboxColorBack, sf.TextboxColorText);
                        });
                        PB.SelectControl(this);                       
                        break;
                    case ("TextboxFont"):
                        TextBoxUpdate(sf.Value, sf.TextboxFont, sf.TextboxColorBack, sf.TextboxColorText);
                        // A new font can change how the box fits, so the size is recomputed after
                        // the update.
                        ResizeIt();
                        break;
                    case ("TextboxColorBack"):                       
                    case ("TextboxColorText"):
                        TextBoxUpdate(sf.Value, sf.TextboxFont, sf.TextboxColorBack, sf.TextboxColorText);  
                        break;
                    case ("TextboxMultiline"):
                    case ("TextboxWordWrap"):
                        TextBoxUpdate(sf.Value, sf.TextboxFont, sf.TextboxColorBack, sf.TextboxColorText);   
    
                        break;
                    // The new size is not copied here; ResizeIt is expected to read it from the
                    // item. Then the selection frame is redrawn.
                    case ("Size"):
                        SafeCall.Call("FieldSizeChanged", () => {
                            ResizeIt();
                            PB.SelectControl(this);
                            this.Invalidate();
                        });
                      
                        break;
                    case ("Location"):
                        SafeCall.Call("FieldMoved", () => {
                            Location = sf.Location;
                            PB.SelectControl(this);
                            this.Invalidate();
                        });
                        break;
              }



            }
        }

        /// <summary>
        /// Controls.Clear first guarantees the control holds at most this one EditBox.
        /// </summary>
        public void TextBoxInit(ScreenItemField screenItemField)
        {
            this.Controls.Clear();
            var t = new EditBox();
            t.BorderStyle = 0;
            t.Multiline = true;
            // Multiline without word wrap, plus AcceptsReturn, lets the box hold several lines
            // that break only on typed line ends.
            t.WordWrap = false;            
            t.DisabledBackColor = screenItemField.TextboxColorBack;
            t.DisabledForeColor = screenItemField.TextboxColorText;
            t.BackColor = screenItemField.TextboxColorBack;
            t.ForeColor = screenItemField.TextboxColorText;
            t.Paint += EditBoxPaintHandler;
            t.AcceptsTab = false;
            t.AcceptsReturn = true;            
            ResizeIt();
            this.Controls.Add(t);
            // Applies the current mode again so the new box gets the design-mode handlers and
            // disabled state.
            SetDesignMode(IsDesignMode);
        }

        /// <summary>
        /// In design mode a 4-pixel border in the item's color is drawn. Its rectangle uses this
        /// control's width and height.
        /// </summary>
        private void EditBoxPaintHandler(object sender, PaintEventArgs e)
        {
            if(IsDesignMode)
            {                
                e.Graphics.DrawRectangle(new Pen(new SolidBrush(ScreenItem.Color), 4), new Rectangle(0,0,Width,Height));
            }
        }

        /// <summary>
        /// Removes the text box and applies the current mode again to the now empty child list.
        /// </summary>
        public void TextBoxClear()
        {
            this.Controls.Clear();
            SetDesignMode(IsDesignMode);
        }

        public override Color Color
        {
            get
            {
                return ScreenItem.Color;
            }
        }

        /// <summary>
        /// Only the first EditBox child is updated, because of the break. With no EditBox the call
        /// does nothing. Multiline and WordWrap are always reset to true and false, whatever the
        /// field's own settings.
        /// </summary>
        public void TextBoxUpdate(string value,Font f, Color backColor,Color foreColor)
        {
            foreach(Control c in this.Controls)
            {
                if(c is EditBox)
                {
                    var e = (EditBox)c;                   
                    c.Text = value;
                    c.Font = f;
                    e.DisabledBackColor = backColor;
                    e.DisabledForeColor = foreColor;
                    e.BackColor = backColor;
                    e.ForeColor = foreColor;
                    e.Multiline = true;
                    e.WordWrap = false;
                    break;
                }                
            }
           
        }

      
        /// <summary>
        /// Every member casts Owner to ScreenItemControl, so this object is only valid for that
        /// control type.
        /// </summary>
        internal class CustomAccessibleObject : ControlAccessibleObject
        {
            public CustomAccessibleObject(Control ownerControl) : base(ownerControl)
            {

            }

            /// <summary>
            /// Reads and writes go through RuntimeValue, so a field's text box contents are what
            /// accessibility clients see and set.
            /// </summary>
            public override string Value
            {
                get
                {
                    ScreenItemControl isc = (ScreenItemControl)Owner;
                    return isc.RuntimeValue;
                }

                set
                {
                    ScreenItemControl isc = (ScreenItemControl)Owner;
                    isc.RuntimeValue = value;
                }
            }

            public override AccessibleRole Role
            {
                get
                {
                    ScreenItemControl isc = (ScreenItemControl)Owner;
                    return isc.ScreenItem.Role;
                }
            }

            public override string Name
            {
                get
                {
                    ScreenItemControl isc = (ScreenItemControl)Owner;
                    return isc.ScreenItem.Name;
                }

                set
                {
                    ScreenItemControl isc = (ScreenItemControl)Owner;
                    isc.ScreenItem.Name = value;
                }
            }

            /// <summary>
            /// Forwards to the item's own DoDefaultAction, whatever the edit style.
            /// </summary>
            public override void DoDefaultAction()
            {
                ScreenItemControl isc = (ScreenItemControl)Owner;
               isc.ScreenItem.DoDefaultAction();
            }
        }

        protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
        {
            
            return new CustomAccessibleObject(this);
        }

        /// <summary>
        /// Returns the first EditBox child and throws when there is none. Callers use it only for
        /// fields whose edit style is not the default.
        /// </summary>
        public  EditBox GetTextbox()
        {
            foreach(Control c in Controls)
            {
                if(c is EditBox)
                {
                    return (EditBox)c;
                }
            }
            throw new Exception("Error 1231312");
        }

    }

    /// <summary>
    /// The editor and converter attributes make the property grid show the two colors as a swatch
    /// with text, and edit them in a modal dialog.
    /// </summary>
    [System.ComponentModel.Editor(typeof(FieldColorsTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [System.ComponentModel.TypeConverter(typeof(FieldColorsTypeConverter))]
    public class FieldColors
    {
        private readonly ScreenItemField _screenItemField;
        /// <summary>
        /// Holds no colors of its own: both properties read and write the wrapped field. Setting
        /// them therefore raises the field's own change notifications.
        /// </summary>
        public FieldColors(ScreenItemField f)
        {
            _screenItemField = f;
        }
        public Color BackColor { get => _screenItemField.TextboxColorBack; set => _screenItemField.TextboxColorBack = value; }
        public Color TextColor { get => _screenItemField.TextboxColorText; set => _screenItemField.TextboxColorText = value; }

    }


    public class FieldColorsTypeEditor : System.Drawing.Design.UITypeEditor
    {

       

        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }


        /// <summary>
        /// First the field's current colors are copied into the wrapper and saved. If the dialog
        /// returns false they are written back, so a cancel leaves the field as it was. The same
        /// wrapper object is always returned.
        /// </summary>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            FieldColors colors = (FieldColors)value;
            var f = ((ScreenItemField)context.Instance);
            colors.TextColor = f.TextboxColorText;
            colors.BackColor = f.TextboxColorBack;
            var oldBackColor = colors.BackColor;
            var oldTextColor = colors.TextColor;
            // The dialog is offered the colors of the bitmap under the field, from most to least
            // frequent.
            bool result = ColorSelectionForm.SelectColors(colors,GetColorsFromBitmap(f.GetBitmapUnderField()) );
            if(!result)
            {
                colors.TextColor = oldTextColor;
                colors.BackColor = oldBackColor;
            }
            return colors;
        }
   

        public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        }


        /// <summary>
        /// Fills the swatch with the back color and writes "OCR" in the text color at the top left.
        /// </summary>
        public override void PaintValue(System.Drawing.Design.PaintValueEventArgs e)
        {
            FieldColors colors = (FieldColors)e.Value;
            System.Drawing.Graphics g = e.Graphics;
            g.FillRectangle(new SolidBrush(colors.BackColor), e.Bounds);
            g.DrawString("OCR", new Font("Tahoma",8),new SolidBrush(colors.TextColor), new Point(0, 0));
        }

        /// <summary>
        /// Counts how many pixels have each distinct color, then orders the colors by count,
        /// largest first. For example, a 2x2 bitmap with three white pixels and one black one gives
        /// [white, black]. A bitmap with no pixels gives an empty array. The sort is not stable, so
        /// colors with equal counts may come out in either order.
        /// </summary>
        public static Color[] GetColorsFromBitmap(Bitmap bitmap)
        {
            Dictionary<Color, ColorData> colors = new Dictionary<Color, ColorData>();
            for (int x = 0; x < bitmap.Width; x++)
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    // The pixel is read again for each use. Color equality compares the full ARGB
                    // value, so colors that differ only in alpha are counted apart.
                    if (colors.ContainsKey(bitmap.GetPixel(x, y)))
                    {
                        colors[bitmap.GetPixel(x, y)].count++;
                    }
                    else
                    {
                        var colorData = new ColorData();
                        colorData.color = bitmap.GetPixel(x, y);
                        colorData.count = 1;
                        colors.Add(colorData.color, colorData);
                    }
                }

            }

            var values = colors.Values.ToList();
            values.Sort((cd1, cd2) => cd2.count.CompareTo(cd1.count));


            List<Color> result = new List<Color>();
            foreach (var value in values)
            {
                result.Add(value.color);
            }
            return result.ToArray();
        }

        #region Inner class
        class ColorData
        {
            public Color color;
            public int count;
        }
        #endregion

    }

    public class FieldColorsTypeConverter : System.ComponentModel.TypeConverter
    {
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context,
           Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return false;
        }

        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context,
    System.Globalization.CultureInfo culture, object value, Type destinationType)
        {

            // Only the RGB parts are written, and alpha is dropped. For example, a white back
            // color with black text gives "255-255-255, 0-0-0".
            FieldColors k = (FieldColors)value;
 
            if (destinationType == typeof(string))
            {
                return $"{k.BackColor.R}-{k.BackColor.G}-{k.BackColor.B}, {k.TextColor.R}-{k.TextColor.G}-{k.TextColor.B}";
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
