/*
 * Lets the user pick a CWizItem from a sorted drop-down, read its description and edit its
 * settings in a property grid. Choosing an item raises SelectedItemChanged, loads the item's
 * property objects into a second selector and enables the test link from the item's IsValid state.
 * The second selector appears only when there are several objects. An overlay covers the grid when
 * the chosen object has no browsable properties. Clicking the link runs the item's Test and shows
 * the result or error text beside it.
 */
using System;
using System.Collections.Generic;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	using System.Drawing;
	using System.Windows.Forms;
  using System.ComponentModel;
  using System.Reflection;
  using RenneVo.Core;
  using Janus.Windows.EditControls;

  public class CWizControl : System.Windows.Forms.UserControl
  {
    private System.Windows.Forms.PropertyGrid propertyGrid;
    private Janus.Windows.EditControls.UIComboBox uiComboBoxSelector;
    private Janus.Windows.GridEX.EditControls.EditBox editBoxDescription;
    private Janus.Windows.GridEX.EditControls.EditBox editBoxTest;
    private System.Windows.Forms.LinkLabel linkLabelTest;
    private Janus.Windows.GridEX.EditControls.EditBox lblPropertyGridNone;
    private Janus.Windows.EditControls.UIComboBox uiComboBoxGridSelector;
    private Panel panel1;
    private Panel panel2;
    private System.ComponentModel.IContainer components;

    public List<CWizItem> _items;
    private CWizItem _selectedItem;
    
    public CWizControl()
    {
      InitializeComponent();
      // The leading line breaks push the centred "No Properties" text down toward the middle of
      // the overlay box.
      lblPropertyGridNone.Text = "\r\n\r\n\r\n\r\n\r\n\r\nNo Properties";
    }

    public List<CWizItem> Items
    {
      get
      {
        return _items;
      }
      // Replacing the list clears the current selection and rebuilds the combo. Because the combo
      // is sorted, entries appear by caption rather than list order, and a null list leaves the
      // combo empty.
      set
      {
        _selectedItem = null;
        _items = value;
        uiComboBoxSelector.Items.Clear();
        if (value == null)
          return;
        foreach (CWizItem item in value)
          uiComboBoxSelector.Items.Add(new UIComboBoxItem(item.Caption, item));
      }
    }
    
    public CWizItem SelectedItem
    {
      get { return _selectedItem; }
      // When value is null and the combo has entries, the first entry is selected instead.
      // Changing the combo can run uiComboBoxSelector_SelectedValueChanged, which assigns this
      // property again. SelectedItemChanged fires on every assignment, even when the value is
      // unchanged.
      set 
      {
        _selectedItem = value;
        if (value == null && uiComboBoxSelector.Items.Count > 0)
          uiComboBoxSelector.SelectedIndex = 0;
        else
          uiComboBoxSelector.SelectedValue = value;
      
        if (SelectedItemChanged != null)
          SelectedItemChanged(this, EventArgs.Empty);
      }
    }

    public string TestCaption
    {
      get { return linkLabelTest.Text; }
      set { linkLabelTest.Text = value; }
    }


    public Janus.Windows.GridEX.EditControls.EditBox TestEditBox
    {
      get 
      {
        return editBoxTest; 
      }
    }


    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.propertyGrid = new System.Windows.Forms.PropertyGrid();
      this.uiComboBoxSelector = new Janus.Windows.EditControls.UIComboBox();
      this.editBoxDescription = new Janus.Windows.GridEX.EditControls.EditBox();
      this.editBoxTest = new Janus.Windows.GridEX.EditControls.EditBox();
      this.linkLabelTest = new System.Windows.Forms.LinkLabel();
      this.lblPropertyGridNone = new Janus.Windows.GridEX.EditControls.EditBox();
      this.uiComboBoxGridSelector = new Janus.Windows.EditControls.UIComboBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // propertyGrid
      // 
      this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.propertyGrid.LineColor = System.Drawing.SystemColors.ControlLight;
      this.propertyGrid.Location = new System.Drawing.Point(0, 24);
      this.propertyGrid.Name = "propertyGrid";
      this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.NoSort;
      this.propertyGrid.Size = new System.Drawing.Size(261, 165);
      this.propertyGrid.TabIndex = 0;
      this.propertyGrid.ToolbarVisible = false;
      // 
      // uiComboBoxSelector
      // 
      this.uiComboBoxSelector.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
      this.uiComboBoxSelector.Location = new System.Drawing.Point(8, 0);
      this.uiComboBoxSelector.Name = "uiComboBoxSelector";
      this.uiComboBoxSelector.Size = new System.Drawing.Size(168, 20);
      this.uiComboBoxSelector.Sorted = true;
      this.uiComboBoxSelector.TabIndex = 1;
      this.uiComboBoxSelector.UseThemes = false;
      this.uiComboBoxSelector.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
      this.uiComboBoxSelector.SelectedValueChanged += new System.EventHandler(this.uiComboBoxSelector_SelectedValueChanged);
      // 
      // editBoxDescription
      // 
      this.editBoxDescription.BackColor = System.Drawing.SystemColors.Control;
      this.editBoxDescription.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
      this.editBoxDescription.Location = new System.Drawing.Point(8, 24);
      this.editBoxDescription.Multiline = true;
      this.editBoxDescription.Name = "editBoxDescription";
      this.editBoxDescription.ReadOnly = true;
      this.editBoxDescription.Size = new System.Drawing.Size(168, 165);
      this.editBoxDescription.TabIndex = 2;
      this.editBoxDescription.TabStop = false;
      this.editBoxDescription.Text = "Description goes here Ipsem lorem ipsem lorem ipsem lorem ipsem lorem ipsem lore" +
          "m ipsem lorem ipsem lorem ipsem lorem ipsem lorem ipsem lorem ipsem lorem ipsem " +
          "";
      this.editBoxDescription.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
      this.editBoxDescription.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
      // 
      // editBoxTest
      // 
      this.editBoxTest.BackColor = System.Drawing.SystemColors.Control;
      this.editBoxTest.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
      this.editBoxTest.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
      this.editBoxTest.Location = new System.Drawing.Point(82, 195);
      this.editBoxTest.Name = "editBoxTest";
      this.editBoxTest.ReadOnly = true;
      this.editBoxTest.Size = new System.Drawing.Size(350, 18);
      this.editBoxTest.TabIndex = 4;
      this.editBoxTest.TabStop = false;
      this.editBoxTest.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
      this.editBoxTest.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
      // 
      // linkLabelTest
      // 
      this.linkLabelTest.AutoSize = true;
      this.linkLabelTest.Location = new System.Drawing.Point(5, 199);
      this.linkLabelTest.Name = "linkLabelTest";
      this.linkLabelTest.Size = new System.Drawing.Size(68, 13);
      this.linkLabelTest.TabIndex = 5;
      this.linkLabelTest.TabStop = true;
      this.linkLabelTest.Text = "Test Process";
      this.linkLabelTest.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTest_LinkClicked);
      // 
      // lblPropertyGridNone
      // 
      this.lblPropertyGridNone.BackColor = System.Drawing.SystemColors.Control;
      this.lblPropertyGridNone.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
      this.lblPropertyGridNone.Location = new System.Drawing.Point(0, 0);
      this.lblPropertyGridNone.Multiline = true;
      this.lblPropertyGridNone.Name = "lblPropertyGridNone";
      this.lblPropertyGridNone.ReadOnly = true;
      this.lblPropertyGridNone.Size = new System.Drawing.Size(261, 189);
      this.lblPropertyGridNone.TabIndex = 6;
      this.lblPropertyGridNone.TabStop = false;
      this.lblPropertyGridNone.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
      this.lblPropertyGridNone.Visible = false;
      this.lblPropertyGridNone.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
      // 
      // uiComboBoxGridSelector
      // 
      this.uiComboBoxGridSelector.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
      this.uiComboBoxGridSelector.Dock = System.Windows.Forms.DockStyle.Top;
      this.uiComboBoxGridSelector.Location = new System.Drawing.Point(0, 0);
      this.uiComboBoxGridSelector.Name = "uiComboBoxGridSelector";
      this.uiComboBoxGridSelector.Size = new System.Drawing.Size(261, 20);
      this.uiComboBoxGridSelector.Sorted = true;
      this.uiComboBoxGridSelector.TabIndex = 7;
      this.uiComboBoxGridSelector.UseThemes = false;
      this.uiComboBoxGridSelector.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
      this.uiComboBoxGridSelector.SelectedValueChanged += new System.EventHandler(this.uiComboBoxGridSelector_SelectedValueChanged);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.lblPropertyGridNone);
      this.panel1.Controls.Add(this.propertyGrid);
      this.panel1.Controls.Add(this.panel2);
      this.panel1.Controls.Add(this.uiComboBoxGridSelector);
      this.panel1.Location = new System.Drawing.Point(182, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(261, 189);
      this.panel1.TabIndex = 8;
      // 
      // panel2
      // 
      this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel2.Location = new System.Drawing.Point(0, 20);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(261, 4);
      this.panel2.TabIndex = 8;
      // 
      // CWizControl
      // 
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.linkLabelTest);
      this.Controls.Add(this.editBoxTest);
      this.Controls.Add(this.editBoxDescription);
      this.Controls.Add(this.uiComboBoxSelector);
      this.Font = new System.Drawing.Font("Tahoma", 8F);
      this.Name = "CWizControl";
      this.Padding = new System.Windows.Forms.Padding(2);
      this.Size = new System.Drawing.Size(448, 216);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    
    public event EventHandler SelectedItemChanged;

    private void uiComboBoxSelector_SelectedValueChanged(object sender, System.EventArgs e)
    {
      this.SelectedItem = (CWizItem) uiComboBoxSelector.SelectedValue;
      editBoxDescription.Text = this.SelectedItem == null ? string.Empty : this.SelectedItem.Description;
      if (this.SelectedItem != null)
        SetPropertyGrid(this.SelectedItem.GetPropertyGridObjects());
      // Clears any result left from testing the previously selected item.
      editBoxTest.Text = "";

      if (this.SelectedItem == null)
      {
        this.linkLabelTest.Text = "";
        this.linkLabelTest.Enabled = false;
        return;
      }

      this.linkLabelTest.Text = this.SelectedItem.TestCaption;
      this.linkLabelTest.Enabled = this.SelectedItem.IsValid;
      // Removing the handler before adding it keeps a single subscription when the same item is
      // selected again.
      this.SelectedItem.ValidChanged -= new EventHandler(SelectedItem_ValidChanged);
      this.SelectedItem.ValidChanged += new EventHandler(SelectedItem_ValidChanged);
    }

    /// <summary>
    /// Fills the grid selector with the item's objects and selects the first one. Selecting it
    /// loads that object into the grid through uiComboBoxGridSelector_SelectedValueChanged.
    /// </summary>
    private void SetPropertyGrid(object[] items)
    {
      uiComboBoxGridSelector.Items.Clear();
      foreach (object o in items)
        uiComboBoxGridSelector.Items.Add(o);
      uiComboBoxGridSelector.SelectedValue = items[0];
      uiComboBoxGridSelector.Visible = items.Length > 1;
    }

    /// <summary>
    /// Returns true at the first public property that carries BrowsableAttribute(true).
    /// Browsable(false) only ends the check for that one property, and properties without the
    /// attribute are not counted.
    /// </summary>
    private static bool IsObjectBrowsable(object o)
    {
      foreach (PropertyInfo pi in o.GetType().GetProperties())
      {
        foreach (Attribute a in pi.GetCustomAttributes(true))
        {
          if (a is BrowsableAttribute)
          {
            if (!((BrowsableAttribute)a).Browsable) 
              break;
            else
              return true;
          }
        }
      }

      return false;
    }

    private void SelectedItem_ValidChanged(object sender, EventArgs e)
    {
      this.linkLabelTest.Enabled = this.SelectedItem.IsValid;
    }

    public string Test(NodeLink nodeLink)
    {
      return "Test was ok";
    }

    private void linkLabelTest_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
      try
      {
        this.editBoxTest.Text = "Working...";
        // Lets the "Working..." text paint before Test blocks the UI thread.
        Application.DoEvents();
        this.editBoxTest.Text = this.SelectedItem.Test();
      }
      catch (Exception exc)
      {
        // The test box is a single line, so line breaks in the error text become spaces.
        this.editBoxTest.Text = exc.Message.Replace("\r\n", " ");
      }
    }

    private void uiComboBoxGridSelector_SelectedValueChanged(object sender, EventArgs e)
    {
      object o = uiComboBoxGridSelector.SelectedValue;
      if (o != null)
      {
        propertyGrid.SelectedObject = o;
        // The overlay was added to panel1 before the grid, so it sits above the grid and hides it
        // while visible.
        lblPropertyGridNone.Visible = !IsObjectBrowsable(o);
        this.propertyGrid.ExpandAllGridItems();
      }
    }
  }
}
