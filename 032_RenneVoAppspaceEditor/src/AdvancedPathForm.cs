/*
 * Edits a path that names a UI node in a target window. The user types a path or moves from node
 * to node, the form resolves the path in the background into a page listing the node and its
 * children, and OK returns the resolved path. EditPath shows the form, and Load starts the first
 * resolution through GoToPage. GoToPage gives the path and window to a BackgroundProcessor; its
 * work handler builds or refreshes an InspectorPage, and its completion handler installs that page
 * as CurrentPage. Each completed load pushes the previous page onto a back stack, browser-style.
 * RegWin.IsAvailable, IsBusy and IsPathValid together decide what SetEnabledState enables.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using RenneVo.AccessibleObject;
using RenneVo.Core;
using RenneVo.Core.Hilighting;

namespace RenneVo.AppspaceEditor
{
  public class AdvancedPathForm : Form
	{
		/// <summary>
		/// Back and forward history of pages. GoBack and GoForward move the current page between
		/// the two stacks, and every completed load empties the forward stack.
		/// </summary>
		private Stack<InspectorPage> _backStack = new Stack<InspectorPage>();
    private Stack<InspectorPage> _forwardStack = new Stack<InspectorPage>();
    private RegWin _regWin;
    private InspectorPage _currentPage;
    /// <summary>
    /// The rows bound to the grid. The CurrentPage setter refills it, copying only the Inspector
    /// entries of the page.
    /// </summary>
    BindingList<Inspector> _nodeLinkInspectorList = new BindingList<Inspector>();
    /// <summary>
    /// True while a background load runs. SetEnabledState disables everything except the
    /// history-independent cancel link while it is set.
    /// </summary>
    bool _isBusy;
    private bool firstTime = true;
    private bool _isPathValid;

    readonly HilightManager _hilightManager = new HilightManager();
    /// <summary>
    /// The path and window captured by EditPath, which Load resolves first.
    /// </summary>
    private string _startupPath;
    private RegWin _startupRegWin;
    /// <summary>
    /// The processor of the most recent GoToPage call. The cancel link cancels this instance.
    /// </summary>
    private BackgroundProcessor _backgroundProcessor;
    /// <summary>
    /// Checked and cleared by ProgressListener, which then returns false to report cancellation.
    /// </summary>
    private bool _isCancelPending;

    private IContainer components;
    private Janus.Windows.GridEX.GridEX gridEX1;
    private Janus.Windows.EditControls.UIGroupBox uiGroupBoxDetails;
    private Janus.Windows.EditControls.UIGroupBox uiGroupBoxNodes;
    private Janus.Windows.GridEX.EditControls.EditBox editBoxPath;
    private Janus.Windows.EditControls.UIGroupBox uiGroupBoxPath;
    private LinkLabel linkLabelSelect;
    private Janus.Windows.GridEX.EditControls.EditBox editBoxNodeDetails;
    private Janus.Windows.EditControls.UIButton btnOK;
    private Janus.Windows.EditControls.UIButton btnCancel;
    private Panel panel1;
    private LinkLabel linkLabelParent;
    private LinkLabel linkLabelPrevious;
    private LinkLabel linkLabelNext;
    private LinkLabel linkLabelRight;
    private LinkLabel linkLabelLeft;
    private LinkLabel linkLabelDown;
    private LinkLabel linkLabelUp;
    private Label lblMessage;
    private Janus.Windows.EditControls.UIButton btnForward;
    private Janus.Windows.EditControls.UIButton btnBack;
    private Janus.Windows.EditControls.UICheckBox uiCheckBoxHilight;
    private LinkLabel linkLabelPixelOffset;
    private LinkLabel linkLabelTruncate;
    private Label lblTip;
    private LinkLabel linkLabeSiblinglNext;
    private LinkLabel linkLabelSiblingPrev;
    private LinkLabel linkLabelAltRect;
    private LinkLabel linkLabelCancelScan;
    private Timer timer1;
    private Panel panelPath;
    private Panel panel3;
    private Panel panel4;
    private Label lblPerformance;

    public AdvancedPathForm()
		{
			InitializeComponent();
		}

    /// <summary>
    /// Returns null unless the dialog ends with OK. Otherwise it returns the path of the resolved
    /// current page, not the raw edit-box text.
    /// </summary>
    public static string EditPath(string path, RegWin regWin)
    {
      AdvancedPathForm f = new AdvancedPathForm();
      f.RegWin = regWin;
      f._startupPath = path;
      f._startupRegWin = regWin;

      f.editBoxPath.Text = path;

      NodeLink.Create(path, regWin.ResolveAnchor, true, regWin);

      // Blocks until the dialog closes, through btnOK or btnCancel (their DialogResult is set in
      // InitializeComponent) or another close.
      DialogResult result = RenneVo.Core.Animate.ShowDialogLeft(f, 40);

      // Runs after any result, so cleanup happens whether the user accepted or cancelled.
      BackgroundProcessor.ReleaseAllThreads();
      Application.DoEvents();
      System.GC.Collect();

      if (result != DialogResult.OK)
        return null;
      
      // OK can only be enabled when IsPathValid is true, which the CurrentPage setter sets after a
      // page is installed, so CurrentPage is expected to be non-null here.
      return f.CurrentPage.Path;
    }
    public RegWin RegWin
    {
      get { return _regWin; }
      set { _regWin = value; }
    }
    public InspectorPage CurrentPage
    {
      get { return _currentPage; }
      // A null page hides both panes and unbinds the grid, which is how a failed load is shown.
      set
      {
        if (value == null)
        {
          _currentPage = null;
          uiGroupBoxNodes.Visible = false;
          uiGroupBoxDetails.Visible = false;
          gridEX1.SetDataBinding(null, null);
          editBoxNodeDetails.Text = "";
          
          lblPerformance.Text = null;
          lblPerformance.Visible = false;
          return;
        }

        uiGroupBoxNodes.Visible = true;
        uiGroupBoxDetails.Visible = true;

        _currentPage = value;
        // Setting the text fires editBoxPath_TextChanged, which clears IsPathValid and hides
        // lblPerformance. For that reason the visibility and IsPathValid assignments below must
        // come after this line.
        editBoxPath.Text = value.Path;
        NodeLinkInspectorList.Clear();
        // InspectorError entries from a failed child are dropped, so the grid shows only nodes
        // that were built.
        foreach (IInspector ii in value.Inspectors)
        {
          Inspector i = ii as Inspector;
          if (i != null)
            NodeLinkInspectorList.Add(i);
        }

        gridEX1.SetDataBinding(this.NodeLinkInspectorList, null);
        HilightCurrentNode();

        lblPerformance.Text = GetPerformanceMessage();
        lblPerformance.Visible = true;

        // The setter does not call SetEnabledState. Its callers do, so btnOK reflects this flag
        // only after that call.
        IsPathValid = true;
      }
    }

    private string GetPerformanceMessage()
    {
      if (CurrentPage == null)
        return null;
      else
        return string.Format("Path processing total: {0} ms", CurrentPage.PathProcessingTotalMS);
    }

    public void SetEnabledState()
    {
      // Each control needs the target window available and no load running. OK also needs a
      // resolved path, and Back or Forward need a non-empty stack. For example, with the window
      // available, not busy, two back pages and an empty forward stack, Back is enabled and
      // Forward is not.
      bool isAvailable = RegWin.IsAvailable;
      uiGroupBoxPath.Enabled = isAvailable && !IsBusy;
      uiGroupBoxNodes.Enabled = isAvailable && !IsBusy;
      uiGroupBoxDetails.Enabled = isAvailable && !IsBusy;
      btnOK.Enabled = isAvailable && !IsBusy && IsPathValid;
      btnCancel.Enabled = isAvailable && !IsBusy;
      btnBack.Enabled = isAvailable && !IsBusy && BackStack.Count > 0;
      btnForward.Enabled = isAvailable && !IsBusy && ForwardStack.Count > 0;
    }
    public Stack<InspectorPage> BackStack
    {
      get { return _backStack; }
    }
    public Stack<InspectorPage> ForwardStack
    {
      get { return _forwardStack; }
    }
    public bool IsBusy
    {
      get { return _isBusy; }
      set
      {
        btnCancel.Cursor = value ? Cursors.AppStarting : Cursors.Default;
        Cursor = value ? Cursors.WaitCursor : Cursors.Default;
        _isBusy = value;
      }
    }
    public bool IsPathValid
    {
      get { return _isPathValid; }
      set { _isPathValid = value; }
    }

    public BindingList<Inspector> NodeLinkInspectorList
    {
      get { return _nodeLinkInspectorList; }
      set { _nodeLinkInspectorList = value; }
    }

    /// <summary>
    /// Re-invokes itself on the UI thread when raised from another thread, then shows the selected
    /// node's details.
    /// </summary>
    private void gridEX1_SelectionChanged(object sender, EventArgs e)
    {
      if (InvokeRequired)
      {
        Invoke(new EventHandler(gridEX1_SelectionChanged), new object[] { sender, e });
        return;
      }

      // Any earlier highlight is removed when the selection moves; a new one is drawn only on
      // click or space.
      _hilightManager.Hide();

      Cursor = Cursors.WaitCursor;
      Janus.Windows.GridEX.GridEXRow r = gridEX1.GetRow();
      Application.DoEvents();
      if (r != null)
      {
        Inspector inspector = (Inspector)r.DataRow;
        if (r.DataRow == null) return;
        // The details use bare line feeds, and the multiline edit box needs carriage return plus
        // line feed to break lines.
        editBoxNodeDetails.Text = inspector.GetDetails().Replace("\n", "\r\n");
      }

      if (firstTime)
      {
        firstTime = false;
      }

      Cursor = Cursors.Default;
    }

    /// <summary>
    /// Does nothing unless the "Hilight on click/space" box is checked, which it is by default.
    /// </summary>
    private void HilightCurrentNode()
    {
      if (!uiCheckBoxHilight.Checked)
        return;
      Janus.Windows.GridEX.GridEXRow r = gridEX1.GetRow();
      if (r != null)
      {
        Inspector ri = (Inspector)r.DataRow;
        Hilight(ri.NodeLink);
      }
    }

    private void Hilight(NodeLink nl)
    {
      if (uiCheckBoxHilight.Checked)
      {
        // The target window is raised first so the highlight rectangle is drawn over it rather
        // than over other windows.
        RegWin.BringToFront();
        _hilightManager.Hilight(nl.Location);
      }
    }

    private void linkLabelSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      DoRefresh();
    }

    private void DoRefresh()
    {
      GoToPage(editBoxPath.Text, RegWin);
    }

    /// <summary>
    /// Every navigation path ends here. Any page this starts is pushed into history only when the
    /// work completes.
    /// </summary>
    private void GoToPage(string path, RegWin regWin)
    {
      try
      {
        lblPerformance.Text = "Path processing total: ???";
        IsBusy = true;
        SetEnabledState();
        // timer1 fires once after 3000 ms, so the Cancel Scan link appears only for loads that
        // take longer than that.
        timer1.Start();
        // Lets the busy cursor and disabled controls repaint before the work starts.
        Application.DoEvents();
        _backgroundProcessor = new BackgroundProcessor();
        // The argument array order, path then window, must match the unpacking in
        // backgroundProcessor_DoWorkHandler.
        _backgroundProcessor.Run(new object[] { path, regWin }, new BackgroundProcessor.DoWorkHandler(backgroundProcessor_DoWorkHandler), new BackgroundProcessor.ProgressHandler(backgroundProcessor_ProgressHandler), new BackgroundProcessor.WorkCompleteHandler(backgroundProcessor_WorkCompleteHandler), true);
      }
      catch (Exception ex)
      {
        SlideUpMessageBox.ShowMessageLeft(ex.ToString(), MessageBoxButtons.OK, "NodeLink Creation Error");
      }
    }

    private void backgroundProcessor_ProgressHandler(BackgroundProcessor bp, object state)
    {
      if (InvokeRequired)
      {
        Invoke(new BackgroundProcessor.ProgressHandler(backgroundProcessor_ProgressHandler), new object[] { bp, state });
        return;
      }
      lblMessage.Text = string.Format((string)state);
      Application.DoEvents();
    }

    private void backgroundProcessor_WorkCompleteHandler(BackgroundProcessor bp, object obj, bool canceled)
    {
      if (InvokeRequired)
      {
        Invoke(new BackgroundProcessor.WorkCompleteHandler(backgroundProcessor_WorkCompleteHandler), new object[] { bp, obj, canceled });
        return;
      }

      // A new load drops the forward history. The page being replaced becomes the newest back
      // entry, even when it is null after an earlier error.
      ForwardStack.Clear();
      if (CurrentPage != null)
        BackStack.Push(CurrentPage);

      DoWorkResult result = (DoWorkResult)obj;
      if (!result.IsError)
      {
        CurrentPage = result.InspectorPage;
        uiGroupBoxNodes.Visible = true;
        uiGroupBoxDetails.Visible = true;
        lblMessage.Text = result.Message;
      }
      else
      {
        // A failed load leaves no page, and OK stays disabled until a later load succeeds.
        CurrentPage = null;
        IsPathValid = false;
        lblMessage.Text = "Error: " + result.Message;
      }

      // The cancel link is hidden again, whether or not the timer had already shown it.
      linkLabelCancelScan.Visible = false;

      IsBusy = false;
      SetEnabledState();
      timer1.Stop();

      if (CurrentPage != null)
      {
        lblPerformance.Text = GetPerformanceMessage();
      }
    }

    /// <summary>
    /// Returns false once after a cancel request, resetting the flag, and otherwise shows the
    /// message and pumps events so the label repaints.
    /// </summary>
    public bool ProgressListener(string message)
    {
      if (_isCancelPending)
      {
        _isCancelPending = false;
        lblMessage.Text = "Cancelled!";
        return false;
      }
      lblMessage.Text = message;
      Application.DoEvents();
      return true;
    }

    private void GoBack()
    {
      if (BackStack.Count > 0)
      {
        // CurrentPage may be null after a failed load. The null is pushed too, and the setter
        // shows it as hidden panes when the user returns to it.
        ForwardStack.Push(CurrentPage);
        CurrentPage = BackStack.Pop();
        SetEnabledState();
      }
    }

    private void GoForward()
    {
      if (ForwardStack.Count > 0)
      {
        BackStack.Push(CurrentPage);
        CurrentPage = ForwardStack.Pop();
        SetEnabledState();
      }
    }

    private void btnBack_Click(object sender, EventArgs e)
    {
      GoBack();
    }

    private void btnForward_Click(object sender, EventArgs e)
    {
      GoForward();
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Opens the double-clicked node as a new page, which adds the current page to the back
    /// history.
    /// </summary>
    private void gridEX1_RowDoubleClick(object sender, Janus.Windows.GridEX.RowActionEventArgs e)
    {
      Inspector ri = (Inspector)e.Row.DataRow;
      GoToPage(ri.NodeLink.Path, RegWin);
    }

    private void gridEX1_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
    {
      if (e.Row.DataRow == null)
        return;
      Inspector ri = (Inspector)e.Row.DataRow;

      if (!ri.NodeLink.IsVisible)
      {
        // A copy of the grid's row style is changed, so only this row turns grey and the shared
        // style stays unchanged.
        Janus.Windows.GridEX.GridEXFormatStyle style = new Janus.Windows.GridEX.GridEXFormatStyle(gridEX1.RowFormatStyle);
        style.ForeColor = System.Drawing.SystemColors.ControlDark;
        e.Row.RowStyle = style;
      }
    }

    private void editBoxPath_TextChanged(object sender, EventArgs e)
    {
      // Any edit makes the path unconfirmed, and OK stays disabled until Refresh or Enter loads it
      // successfully.
      IsPathValid = false;
      SetEnabledState();
      SetTipState();
    }

    private void SetTipState()
    {
      string path = editBoxPath.Text;
      // The pattern matches a single quote followed anywhere later by a backslash. For example,
      // Name='a\tb' shows the escape tip, while Name='ab' clears it.
      lblTip.Text = Regex.IsMatch(path, @"'.*\\") ? "Escape sequences are \\n, \\r, \\t. Use \\\\ for literal and regex" : "";
      lblTip.Visible = true;
      // The timing shown belongs to the previous path, so it is hidden once the text changes.
      lblPerformance.Visible = false;
    }

    private void linkLabelDown_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      Navigate(delegate(NodeLink nl) { return nl.Down(); });
    }

    delegate NodeLink NodeLinkNavigator(NodeLink startNodeLink);

    /// <summary>
    /// The node is re-resolved from the current page's path, and the navigator returns a neighbour
    /// of it. A null neighbour is turned into an exception so that the same message box reports it
    /// as any other failure.
    /// </summary>
    private void Navigate(NodeLinkNavigator navigator)
    {
      NodeLink nl = CurrentPage.RegWin.GetNodeLink(CurrentPage.Path, null, true, null, false);

      try
      {
        NodeLink navigatorNodeLink = navigator(nl);
        if (navigatorNodeLink == null)
          throw new Exception("No navigation possible");
        GoToPage(navigatorNodeLink.Path, CurrentPage.RegWin);
      }
      catch (Exception ex)
      {
        SlideUpMessageBox.ShowMessageLeft("Error: " + ex.Message);
      }
    }

    private void linkLabelUp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      Navigate(delegate(NodeLink nl) { return nl.Up(); });
    }

    private void linkLabelLeft_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      Navigate(delegate(NodeLink nl) { return nl.Left(); });
    }

    private void linkLabelRight_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      Navigate(delegate(NodeLink nl) { return nl.Right(); });
    }

    private void linkLabelNext_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      Navigate(delegate(NodeLink nl) { return nl.Next(); });
    }

    private void linkLabelPrevious_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      Navigate(delegate(NodeLink nl) { return nl.Previous(); });
    }

    private void linkLabelParent_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      Navigate(delegate(NodeLink nl) { return nl.Parent(); });
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
    }

    private void linkLabelPixelOffset_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // The node's current screen rectangle is the base that the clicked point is measured from.
      NodeLink oldNl = CurrentPage.RegWin.GetNodeLink(CurrentPage.Path, null, true, null, false);
      if (oldNl == null)
      {
        return;
      }

      Rectangle originalRect = oldNl.Location;

      // The form hides itself so the user can click the target window beneath it. The finally
      // block restores it, also on the early return inside the try.
      Visible = false;
      Application.DoEvents();
      System.Drawing.Point userPoint = PixelOffsetPromptForm.Prompt(CurrentPage.RegWin);
      // An empty point means the prompt was dismissed without a click.
      if (userPoint == Point.Empty)
      {
        Visible = true;
        return; //NOOP
      }

      try
      {
        RenneVo.AccessibleObject.IAccessibleObject aoClicked = RenneVo.AccessibleObject.GenericAccessibleObjectFactory.Default.AccessibleObjectFromPoint(userPoint);
        if (aoClicked == null)
          return;

        // Check for SameWindow
        bool isSameWindow = false;
        // The clicked object's window counts as the same window when it belongs to the same
        // process as the target window.
        IntPtr hwndParent = RegWin.Window.HWnd;
        if (hwndParent != IntPtr.Zero)
        {
          int parentProcessId = NodeLink.GetWindowProcessId(hwndParent);
          IntPtr hwndClicked = NodeLink.AccessibleObjectGetWindow(aoClicked);
          if (hwndClicked != IntPtr.Zero)
          {
            if (NodeLink.GetWindowProcessId(hwndClicked) == parentProcessId)
              isSameWindow = true;
          }
        }

        // The offset is the click relative to the node's top-left corner. For example, a rectangle
        // at (100,200) and a click at (130,215) give an offset of (30,15). The DPI of this form is
        // passed along with it.
        NodeLink navigatorNodeLink = oldNl.PixelOffset(userPoint.X - originalRect.X, 
          userPoint.Y- originalRect.Y, 
          (int) this.CreateGraphics().DpiX,
          (int) this.CreateGraphics().DpiY,
          isSameWindow);
        GoToPage(navigatorNodeLink.Path, CurrentPage.RegWin);
      }
      catch (Exception ex)
      {
        SlideUpMessageBox.ShowMessageLeft("Error: " + ex.Message);
      }
      finally
      {
        Visible = true;
      }
    }

    private void gridEX1_Click(object sender, EventArgs e)
    {
      HilightCurrentNode();
    }

    private void editBoxPath_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Enter loads the typed path. Setting Handled stops the multiline box from inserting a line
      // break.
      if (e.KeyChar == '\r')
      {
        DoRefresh();
        e.Handled = true;
      }
    }

    /// <summary>
    /// If the requested path equals the current page's path, that page is refreshed in place rather
    /// than rebuilt. A cancelled load still returns its partial page, with a message saying so.
    /// Exceptions become error results, so the completion handler reports them instead of them
    /// escaping the worker.
    /// </summary>
    private object backgroundProcessor_DoWorkHandler(BackgroundProcessor bp, object[] args)
    {
      string path = (string)args[0];
      RegWin regWin = (RegWin)args[1];
      try
      {
        if (CurrentPage != null && CurrentPage.Path == path)
        {
          CurrentPage.Refresh(bp);

          string msg = bp.IsCancelPending() ? "Cancelled - incomplete node list" : "";
          return new DoWorkResult(CurrentPage, msg, false);
        }
        else
        {
          InspectorPage page = new InspectorPage(path, regWin, bp);

          string msg = bp.IsCancelPending() ? "Cancelled - incomplete node list" : "";
          return new DoWorkResult(page, msg, false);
        }
      }
      catch (Exception ex)
      {
        return new DoWorkResult(null, ex.Message, true);
      }

    }
    /// <summary>
    /// A grid row that pairs a caption with a node. Its details come from the node's tooltip text.
    /// </summary>
    public class Inspector : IInspector
    {
      private NodeLink _nodeLink;
      private string _caption;


      public Inspector(string caption, NodeLink nodeLink)
      {
        Caption = caption;
        NodeLink = nodeLink;
      }

      public NodeLink NodeLink
      {
        get { return _nodeLink; }
        set { _nodeLink = value; }
      }

      public string GetDetails()
      {
        return NodeLink.GetToolTip();
      }

      public string Caption
      {
        get { return _caption; }
        set { _caption = value; }
      }
    }
    /// <summary>
    /// Placeholder for a child node that could not be built. The caption is always "Error" and
    /// assignments to it are ignored.
    /// </summary>
    public class InspectorError : IInspector
    {
      readonly string _message = "";
      public InspectorError(string message)
      {
        _message = message;
      }


      public string GetDetails()
      {
        return _message;
      }

      public string Caption
      {
        get { return "Error"; }
        set { }
      }
    }
    /// <summary>
    /// Resolves a path into its start node plus that node's children, and records how long the
    /// resolution took.
    /// </summary>
    public class InspectorPage
    {
      private int _nodeLinkCreationCounter;


      private BackgroundProcessor _backgroundProcessor;
      private string _path;
      private RegWin _regWin;
      private BackgroundProcessor.ProgressHandler _progressHandler;
      private readonly Stopwatch _sw = new Stopwatch();
      BindingList<IInspector> _Inspectors = new BindingList<IInspector>();

      public delegate bool ProgressListener(string progressMessage);

      public InspectorPage(string path, RegWin regWin, BackgroundProcessor bp)
      {
        Init(path, regWin, bp);
      }

      /// <summary>
      /// Clears any earlier list, so Refresh rebuilds the page instead of appending to it. The
      /// processor must be stored before the children are listed, because the progress handler
      /// reports through it.
      /// </summary>
      public void Init(string path, RegWin regWin, BackgroundProcessor bp)
      {
        _path = path;
        _regWin = regWin;
        _backgroundProcessor = bp;
        Inspectors.Clear();
        _sw.Reset();
        // Only NodeLink.Create is timed. Listing the children happens after the stopwatch stops
        // and is not part of PathProcessingTotalMS.
        _sw.Start();
        NodeLink startNodeLink = NodeLink.Create(path, regWin.ResolveAnchor, true, regWin);
        _sw.Stop();
        Inspectors.Add(new Inspector(startNodeLink.Role.ToString(), startNodeLink));

        try
        {
          _nodeLinkCreationCounter = 0;
          // Children get a "--- " prefix, which matches the "Nodes (--- child nodes)" title of the
          // grid.
          foreach (NodeLink nl in startNodeLink.GetChildLinks(NodeLinkGetChildLinksProgressHandler))
          {
            try
            {
              Inspectors.Add(new Inspector("--- " + nl.Role, nl));
            }
            catch (Exception ex)
            {
              Inspectors.Add(new InspectorError(ex.Message));
            }
          }
        }
        catch (Exception)
        {
        }
      }

      /// <summary>
      /// Called for each child node created. It reports a running count, for example "Creating
      /// node: 3", and stops the listing once cancellation is requested.
      /// </summary>
      private void NodeLinkGetChildLinksProgressHandler(object sender, CancelEventArgs e)
      {
        _nodeLinkCreationCounter++;
        _backgroundProcessor.ReportProgress("Creating node: " + _nodeLinkCreationCounter);
        e.Cancel = _backgroundProcessor.IsCancelPending();
      }

      public string Path
      {
        get { return _path; }
        set { _path = value; }
      }

      public RegWin RegWin
      {
        get { return _regWin; }
        set { _regWin = value; }
      }

      public BackgroundProcessor.ProgressHandler ProgressHandler
      {
        get { return _progressHandler; }
        set { _progressHandler = value; }
      }
      public BindingList<IInspector> Inspectors
      {
        get { return _Inspectors; }
        set { _Inspectors = value; }
      }
      public long PathProcessingTotalMS
      {
        get { return _sw.ElapsedMilliseconds; }
      }
      public void Refresh(BackgroundProcessor bp)
      {
        Init(Path, RegWin, bp);
      }
    }
    public interface IInspector
    {
      string GetDetails();
      string Caption { get; set; }
    }

    /// <summary>
    /// Carries the page, message and error flag from the work handler to the completion handler.
    /// </summary>
    public class DoWorkResult
    {
      public InspectorPage InspectorPage;
      public string Message;
      public bool IsError;

      public DoWorkResult(InspectorPage inspectorPage, string message, bool isError)
      {
        this.InspectorPage = inspectorPage;
        this.Message = message;
        this.IsError = isError;
      }
    }

    private void linkLabelTruncate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // Removes the last level from the typed path and loads the result at once.
      editBoxPath.Text = MsaaSelectorControl.RemoveLastLevelFromPath(editBoxPath.Text);
      DoRefresh();
    }

    private void uiCheckBoxHilight_CheckedChanged(object sender, EventArgs e)
    {

    }

    private void linkLabelAltRect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      NodeLink oldNl = CurrentPage.RegWin.GetNodeLink(CurrentPage.Path, null, true, null, false);
      if (oldNl == null)
        return;

      int x, y, cx, cy;
      if (ScreenRegionDefinitionForm.Prompt("Selecting Alternate Rectangle",
        "Using the mouse, define a region to represent this node.  This can be done by clicking the upper left corner and dragging to the lower right corner to define the rectangle.",
        RegWin.Window.HWnd, out x, out y, out cx, out cy))
      {
        // The region is made relative to the node's actual top-left corner. For example, a node at
        // (50,60) and a region starting at (70,90) that is 40 by 20 give AltRect(20, 30, 40, 20).
        Rectangle originalRectangle = oldNl.LocationActual;
        int clickedX = x - originalRectangle.Left;
        int clickedY = y - originalRectangle.Top;
        NodeLink newNl = oldNl.AltRect(clickedX, clickedY, cx, cy);
        GoToPage(newNl.Path, CurrentPage.RegWin);
      }
    }

    private void linkLabelCancelScan_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      if (IsBusy)
      {
        // DialogResult is reset to None so that clicking the link cannot close the dialog.
        _backgroundProcessor.CancelWork();
        DialogResult = DialogResult.None;
        IsBusy = false;
        SetEnabledState();
      }
    }

    private void timer1_Tick(object sender, EventArgs e)
    {
      // Stops itself so the timer acts as a one-shot that reveals the cancel link.
      timer1.Stop();
      linkLabelCancelScan.Visible = true;
    }

    private void linkLabeSiblinglNext_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // Unlike Navigate, a missing sibling or a failure here does nothing visible.
      try
      {
        NodeLink oldNl = CurrentPage.RegWin.GetNodeLink(CurrentPage.Path, null, true, null, false);
        if (oldNl == null)
          return;
        NodeLink newNl = oldNl.SiblingNext();
        if (newNl != null)
          GoToPage(newNl.Path, CurrentPage.RegWin);
      }
      catch (Exception)
      {
      }
    }

    private void linkLabelSiblingPrev_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      try
      {
        NodeLink oldNl = CurrentPage.RegWin.GetNodeLink(CurrentPage.Path, null, true, null, false);
        if (oldNl == null)
          return;
        NodeLink newNl = oldNl.SiblingPrev();
        if (newNl != null)
          GoToPage(newNl.Path, CurrentPage.RegWin);
      }
      catch (Exception)
      {
      }
    }

    private void gridEX1_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar == ' ')
        HilightCurrentNode();
    }

    private void AdvancedPathForm_Load(object sender, EventArgs e)
    {
      // The first load uses the path and window given to EditPath.
      GoToPage(_startupPath, _startupRegWin);
    }

    private void gridEX1_Scroll(object sender, EventArgs e)
    {
      // Forces a repaint during scrolling so the rows redraw, including the grey formatting of
      // hidden nodes.
      gridEX1.Invalidate();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls. btnOK and btnCancel carry DialogResult values that close the dialog,
    /// timer1 waits 3000 ms, and highlighting starts enabled.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedPathForm));
      this.gridEX1 = new Janus.Windows.GridEX.GridEX();
      this.uiGroupBoxDetails = new Janus.Windows.EditControls.UIGroupBox();
      this.linkLabeSiblinglNext = new System.Windows.Forms.LinkLabel();
      this.linkLabelSiblingPrev = new System.Windows.Forms.LinkLabel();
      this.linkLabelAltRect = new System.Windows.Forms.LinkLabel();
      this.linkLabelPixelOffset = new System.Windows.Forms.LinkLabel();
      this.linkLabelParent = new System.Windows.Forms.LinkLabel();
      this.linkLabelPrevious = new System.Windows.Forms.LinkLabel();
      this.linkLabelNext = new System.Windows.Forms.LinkLabel();
      this.linkLabelRight = new System.Windows.Forms.LinkLabel();
      this.linkLabelLeft = new System.Windows.Forms.LinkLabel();
      this.linkLabelDown = new System.Windows.Forms.LinkLabel();
      this.linkLabelUp = new System.Windows.Forms.LinkLabel();
      this.editBoxNodeDetails = new Janus.Windows.GridEX.EditControls.EditBox();
      this.uiGroupBoxNodes = new Janus.Windows.EditControls.UIGroupBox();
      this.uiCheckBoxHilight = new Janus.Windows.EditControls.UICheckBox();
      this.editBoxPath = new Janus.Windows.GridEX.EditControls.EditBox();
      this.uiGroupBoxPath = new Janus.Windows.EditControls.UIGroupBox();
      this.panelPath = new System.Windows.Forms.Panel();
      this.panel3 = new System.Windows.Forms.Panel();
      this.panel4 = new System.Windows.Forms.Panel();
      this.lblPerformance = new System.Windows.Forms.Label();
      this.lblTip = new System.Windows.Forms.Label();
      this.linkLabelTruncate = new System.Windows.Forms.LinkLabel();
      this.linkLabelSelect = new System.Windows.Forms.LinkLabel();
      this.btnOK = new Janus.Windows.EditControls.UIButton();
      this.btnCancel = new Janus.Windows.EditControls.UIButton();
      this.panel1 = new System.Windows.Forms.Panel();
      this.lblMessage = new System.Windows.Forms.Label();
      this.btnForward = new Janus.Windows.EditControls.UIButton();
      this.btnBack = new Janus.Windows.EditControls.UIButton();
      this.linkLabelCancelScan = new System.Windows.Forms.LinkLabel();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxDetails)).BeginInit();
      this.uiGroupBoxDetails.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxNodes)).BeginInit();
      this.uiGroupBoxNodes.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxPath)).BeginInit();
      this.uiGroupBoxPath.SuspendLayout();
      this.panelPath.SuspendLayout();
      this.panel3.SuspendLayout();
      this.panel4.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // gridEX1
      // 
      this.gridEX1.ColumnAutoResize = true;
      this.gridEX1.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
      gridEX1_DesignTimeLayout.LayoutString = resources.GetString("gridEX1_DesignTimeLayout.LayoutString");
      this.gridEX1.DesignTimeLayout = gridEX1_DesignTimeLayout;
      this.gridEX1.GridLines = Janus.Windows.GridEX.GridLines.None;
      this.gridEX1.GroupByBoxVisible = false;
      this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
      this.gridEX1.Location = new System.Drawing.Point(9, 19);
      this.gridEX1.Name = "gridEX1";
      this.gridEX1.Size = new System.Drawing.Size(115, 137);
      this.gridEX1.TabIndex = 0;
      this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
      this.gridEX1.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.gridEX1_RowDoubleClick);
      this.gridEX1.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridEX1_FormattingRow);
      this.gridEX1.Scroll += new System.EventHandler(this.gridEX1_Scroll);
      this.gridEX1.SelectionChanged += new System.EventHandler(this.gridEX1_SelectionChanged);
      this.gridEX1.Click += new System.EventHandler(this.gridEX1_Click);
      this.gridEX1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridEX1_KeyPress);
      // 
      // uiGroupBoxDetails
      // 
      this.uiGroupBoxDetails.Controls.Add(this.linkLabeSiblinglNext);
      this.uiGroupBoxDetails.Controls.Add(this.linkLabelSiblingPrev);
      this.uiGroupBoxDetails.Controls.Add(this.linkLabelAltRect);
      this.uiGroupBoxDetails.Controls.Add(this.linkLabelPixelOffset);
      this.uiGroupBoxDetails.Controls.Add(this.linkLabelParent);
      this.uiGroupBoxDetails.Controls.Add(this.linkLabelPrevious);
      this.uiGroupBoxDetails.Controls.Add(this.linkLabelNext);
      this.uiGroupBoxDetails.Controls.Add(this.linkLabelRight);
      this.uiGroupBoxDetails.Controls.Add(this.linkLabelLeft);
      this.uiGroupBoxDetails.Controls.Add(this.linkLabelDown);
      this.uiGroupBoxDetails.Controls.Add(this.linkLabelUp);
      this.uiGroupBoxDetails.Controls.Add(this.editBoxNodeDetails);
      this.uiGroupBoxDetails.Location = new System.Drawing.Point(147, 86);
      this.uiGroupBoxDetails.Name = "uiGroupBoxDetails";
      this.uiGroupBoxDetails.Size = new System.Drawing.Size(350, 183);
      this.uiGroupBoxDetails.TabIndex = 2;
      this.uiGroupBoxDetails.Text = "Node Details";
      // 
      // linkLabeSiblinglNext
      // 
      this.linkLabeSiblinglNext.AutoSize = true;
      this.linkLabeSiblinglNext.Location = new System.Drawing.Point(4, 167);
      this.linkLabeSiblinglNext.Name = "linkLabeSiblinglNext";
      this.linkLabeSiblinglNext.Size = new System.Drawing.Size(60, 13);
      this.linkLabeSiblinglNext.TabIndex = 12;
      this.linkLabeSiblinglNext.TabStop = true;
      this.linkLabeSiblinglNext.Text = "SiblingNext";
      this.linkLabeSiblinglNext.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabeSiblinglNext_LinkClicked);
      // 
      // linkLabelSiblingPrev
      // 
      this.linkLabelSiblingPrev.AutoSize = true;
      this.linkLabelSiblingPrev.Location = new System.Drawing.Point(69, 167);
      this.linkLabelSiblingPrev.Name = "linkLabelSiblingPrev";
      this.linkLabelSiblingPrev.Size = new System.Drawing.Size(59, 13);
      this.linkLabelSiblingPrev.TabIndex = 11;
      this.linkLabelSiblingPrev.TabStop = true;
      this.linkLabelSiblingPrev.Text = "SiblingPrev";
      this.linkLabelSiblingPrev.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSiblingPrev_LinkClicked);
      // 
      // linkLabelAltRect
      // 
      this.linkLabelAltRect.AutoSize = true;
      this.linkLabelAltRect.Location = new System.Drawing.Point(289, 164);
      this.linkLabelAltRect.Name = "linkLabelAltRect";
      this.linkLabelAltRect.Size = new System.Drawing.Size(52, 13);
      this.linkLabelAltRect.TabIndex = 10;
      this.linkLabelAltRect.TabStop = true;
      this.linkLabelAltRect.Text = "P:AltRect";
      this.linkLabelAltRect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAltRect_LinkClicked);
      // 
      // linkLabelPixelOffset
      // 
      this.linkLabelPixelOffset.AutoSize = true;
      this.linkLabelPixelOffset.Location = new System.Drawing.Point(177, 167);
      this.linkLabelPixelOffset.Name = "linkLabelPixelOffset";
      this.linkLabelPixelOffset.Size = new System.Drawing.Size(60, 13);
      this.linkLabelPixelOffset.TabIndex = 9;
      this.linkLabelPixelOffset.TabStop = true;
      this.linkLabelPixelOffset.Text = "PixelOffset";
      this.linkLabelPixelOffset.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelPixelOffset_LinkClicked);
      // 
      // linkLabelParent
      // 
      this.linkLabelParent.AutoSize = true;
      this.linkLabelParent.Location = new System.Drawing.Point(133, 167);
      this.linkLabelParent.Name = "linkLabelParent";
      this.linkLabelParent.Size = new System.Drawing.Size(39, 13);
      this.linkLabelParent.TabIndex = 8;
      this.linkLabelParent.TabStop = true;
      this.linkLabelParent.Text = "Parent";
      this.linkLabelParent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelParent_LinkClicked);
      // 
      // linkLabelPrevious
      // 
      this.linkLabelPrevious.AutoSize = true;
      this.linkLabelPrevious.Location = new System.Drawing.Point(178, 146);
      this.linkLabelPrevious.Name = "linkLabelPrevious";
      this.linkLabelPrevious.Size = new System.Drawing.Size(61, 13);
      this.linkLabelPrevious.TabIndex = 7;
      this.linkLabelPrevious.TabStop = true;
      this.linkLabelPrevious.Text = "LogicalPrev";
      this.linkLabelPrevious.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelPrevious_LinkClicked);
      // 
      // linkLabelNext
      // 
      this.linkLabelNext.AutoSize = true;
      this.linkLabelNext.Location = new System.Drawing.Point(116, 146);
      this.linkLabelNext.Name = "linkLabelNext";
      this.linkLabelNext.Size = new System.Drawing.Size(62, 13);
      this.linkLabelNext.TabIndex = 6;
      this.linkLabelNext.TabStop = true;
      this.linkLabelNext.Text = "LogicalNext";
      this.linkLabelNext.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelNext_LinkClicked);
      // 
      // linkLabelRight
      // 
      this.linkLabelRight.AutoSize = true;
      this.linkLabelRight.Location = new System.Drawing.Point(84, 146);
      this.linkLabelRight.Name = "linkLabelRight";
      this.linkLabelRight.Size = new System.Drawing.Size(32, 13);
      this.linkLabelRight.TabIndex = 5;
      this.linkLabelRight.TabStop = true;
      this.linkLabelRight.Text = "Right";
      this.linkLabelRight.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRight_LinkClicked);
      // 
      // linkLabelLeft
      // 
      this.linkLabelLeft.AutoSize = true;
      this.linkLabelLeft.Location = new System.Drawing.Point(58, 146);
      this.linkLabelLeft.Name = "linkLabelLeft";
      this.linkLabelLeft.Size = new System.Drawing.Size(26, 13);
      this.linkLabelLeft.TabIndex = 4;
      this.linkLabelLeft.TabStop = true;
      this.linkLabelLeft.Text = "Left";
      this.linkLabelLeft.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLeft_LinkClicked);
      // 
      // linkLabelDown
      // 
      this.linkLabelDown.AutoSize = true;
      this.linkLabelDown.Location = new System.Drawing.Point(24, 146);
      this.linkLabelDown.Name = "linkLabelDown";
      this.linkLabelDown.Size = new System.Drawing.Size(34, 13);
      this.linkLabelDown.TabIndex = 3;
      this.linkLabelDown.TabStop = true;
      this.linkLabelDown.Text = "Down";
      this.linkLabelDown.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDown_LinkClicked);
      // 
      // linkLabelUp
      // 
      this.linkLabelUp.AutoSize = true;
      this.linkLabelUp.Location = new System.Drawing.Point(4, 146);
      this.linkLabelUp.Name = "linkLabelUp";
      this.linkLabelUp.Size = new System.Drawing.Size(20, 13);
      this.linkLabelUp.TabIndex = 2;
      this.linkLabelUp.TabStop = true;
      this.linkLabelUp.Text = "Up";
      this.linkLabelUp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUp_LinkClicked);
      // 
      // editBoxNodeDetails
      // 
      this.editBoxNodeDetails.BackColor = System.Drawing.SystemColors.Control;
      this.editBoxNodeDetails.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
      this.editBoxNodeDetails.Location = new System.Drawing.Point(7, 19);
      this.editBoxNodeDetails.Multiline = true;
      this.editBoxNodeDetails.Name = "editBoxNodeDetails";
      this.editBoxNodeDetails.ReadOnly = true;
      this.editBoxNodeDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.editBoxNodeDetails.Size = new System.Drawing.Size(334, 120);
      this.editBoxNodeDetails.TabIndex = 0;
      this.editBoxNodeDetails.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
      this.editBoxNodeDetails.WordWrap = false;
      // 
      // uiGroupBoxNodes
      // 
      this.uiGroupBoxNodes.Controls.Add(this.uiCheckBoxHilight);
      this.uiGroupBoxNodes.Controls.Add(this.gridEX1);
      this.uiGroupBoxNodes.Location = new System.Drawing.Point(8, 86);
      this.uiGroupBoxNodes.Name = "uiGroupBoxNodes";
      this.uiGroupBoxNodes.Size = new System.Drawing.Size(133, 183);
      this.uiGroupBoxNodes.TabIndex = 1;
      this.uiGroupBoxNodes.Text = "Nodes (--- child nodes)";
      // 
      // uiCheckBoxHilight
      // 
      this.uiCheckBoxHilight.Checked = true;
      this.uiCheckBoxHilight.CheckState = System.Windows.Forms.CheckState.Checked;
      this.uiCheckBoxHilight.Location = new System.Drawing.Point(10, 162);
      this.uiCheckBoxHilight.Name = "uiCheckBoxHilight";
      this.uiCheckBoxHilight.Size = new System.Drawing.Size(127, 18);
      this.uiCheckBoxHilight.TabIndex = 1;
      this.uiCheckBoxHilight.Text = "Hilight on click/space";
      this.uiCheckBoxHilight.UseThemes = false;
      this.uiCheckBoxHilight.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
      this.uiCheckBoxHilight.CheckedChanged += new System.EventHandler(this.uiCheckBoxHilight_CheckedChanged);
      // 
      // editBoxPath
      // 
      this.editBoxPath.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
      this.editBoxPath.Dock = System.Windows.Forms.DockStyle.Fill;
      this.editBoxPath.Location = new System.Drawing.Point(0, 0);
      this.editBoxPath.Multiline = true;
      this.editBoxPath.Name = "editBoxPath";
      this.editBoxPath.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.editBoxPath.Size = new System.Drawing.Size(473, 38);
      this.editBoxPath.TabIndex = 0;
      this.editBoxPath.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
      this.editBoxPath.TextChanged += new System.EventHandler(this.editBoxPath_TextChanged);
      this.editBoxPath.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.editBoxPath_KeyPress);
      // 
      // uiGroupBoxPath
      // 
      this.uiGroupBoxPath.Controls.Add(this.panelPath);
      this.uiGroupBoxPath.Location = new System.Drawing.Point(9, 2);
      this.uiGroupBoxPath.Name = "uiGroupBoxPath";
      this.uiGroupBoxPath.Size = new System.Drawing.Size(488, 84);
      this.uiGroupBoxPath.TabIndex = 0;
      this.uiGroupBoxPath.Text = "Path";
      // 
      // panelPath
      // 
      this.panelPath.BackColor = System.Drawing.Color.Olive;
      this.panelPath.Controls.Add(this.panel3);
      this.panelPath.Controls.Add(this.panel4);
      this.panelPath.Location = new System.Drawing.Point(6, 19);
      this.panelPath.Name = "panelPath";
      this.panelPath.Size = new System.Drawing.Size(473, 59);
      this.panelPath.TabIndex = 10;
      // 
      // panel3
      // 
      this.panel3.BackColor = System.Drawing.SystemColors.Control;
      this.panel3.Controls.Add(this.editBoxPath);
      this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel3.Location = new System.Drawing.Point(0, 0);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(473, 38);
      this.panel3.TabIndex = 0;
      // 
      // panel4
      // 
      this.panel4.BackColor = System.Drawing.SystemColors.Control;
      this.panel4.Controls.Add(this.lblPerformance);
      this.panel4.Controls.Add(this.lblTip);
      this.panel4.Controls.Add(this.linkLabelTruncate);
      this.panel4.Controls.Add(this.linkLabelSelect);
      this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel4.Location = new System.Drawing.Point(0, 38);
      this.panel4.Name = "panel4";
      this.panel4.Size = new System.Drawing.Size(473, 21);
      this.panel4.TabIndex = 1;
      // 
      // lblPerformance
      // 
      this.lblPerformance.BackColor = System.Drawing.SystemColors.Control;
      this.lblPerformance.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblPerformance.Location = new System.Drawing.Point(0, 0);
      this.lblPerformance.Name = "lblPerformance";
      this.lblPerformance.Size = new System.Drawing.Size(327, 21);
      this.lblPerformance.TabIndex = 10;
      this.lblPerformance.Text = "...";
      this.lblPerformance.Visible = false;
      // 
      // lblTip
      // 
      this.lblTip.AutoEllipsis = true;
      this.lblTip.BackColor = System.Drawing.SystemColors.Control;
      this.lblTip.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblTip.ForeColor = System.Drawing.Color.ForestGreen;
      this.lblTip.Location = new System.Drawing.Point(0, 0);
      this.lblTip.Name = "lblTip";
      this.lblTip.Size = new System.Drawing.Size(327, 21);
      this.lblTip.TabIndex = 3;
      this.lblTip.Text = "aaaaaaaaaaaaaaaaaaaaaaa bbbbb  bbbbbbb bbbbbb bbbb cccccccccccccccccc dddddddddddddddddddd eeeeeeeeeeeeeeeeeee";
      this.lblTip.Visible = false;
      // 
      // linkLabelTruncate
      // 
      this.linkLabelTruncate.AutoSize = true;
      this.linkLabelTruncate.BackColor = System.Drawing.SystemColors.Control;
      this.linkLabelTruncate.Dock = System.Windows.Forms.DockStyle.Right;
      this.linkLabelTruncate.Location = new System.Drawing.Point(327, 0);
      this.linkLabelTruncate.Name = "linkLabelTruncate";
      this.linkLabelTruncate.Size = new System.Drawing.Size(101, 13);
      this.linkLabelTruncate.TabIndex = 2;
      this.linkLabelTruncate.TabStop = true;
      this.linkLabelTruncate.Text = "Truncate Last Level";
      this.linkLabelTruncate.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.linkLabelTruncate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTruncate_LinkClicked);
      // 
      // linkLabelSelect
      // 
      this.linkLabelSelect.AutoSize = true;
      this.linkLabelSelect.BackColor = System.Drawing.SystemColors.Control;
      this.linkLabelSelect.Dock = System.Windows.Forms.DockStyle.Right;
      this.linkLabelSelect.Location = new System.Drawing.Point(428, 0);
      this.linkLabelSelect.Name = "linkLabelSelect";
      this.linkLabelSelect.Size = new System.Drawing.Size(45, 13);
      this.linkLabelSelect.TabIndex = 1;
      this.linkLabelSelect.TabStop = true;
      this.linkLabelSelect.Text = "Refresh";
      this.linkLabelSelect.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.linkLabelSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSelect_LinkClicked);
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.HighlightActiveButton = false;
      this.btnOK.Location = new System.Drawing.Point(354, 278);
      this.btnOK.Name = "btnOK";
      this.btnOK.ShowFocusRectangle = false;
      this.btnOK.Size = new System.Drawing.Size(66, 23);
      this.btnOK.TabIndex = 3;
      this.btnOK.Text = "OK";
      this.btnOK.UseThemes = false;
      this.btnOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.HighlightActiveButton = false;
      this.btnCancel.Location = new System.Drawing.Point(426, 278);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.ShowFocusRectangle = false;
      this.btnCancel.Size = new System.Drawing.Size(66, 23);
      this.btnCancel.TabIndex = 4;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseThemes = false;
      this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.uiGroupBoxPath);
      this.panel1.Controls.Add(this.uiGroupBoxDetails);
      this.panel1.Controls.Add(this.uiGroupBoxNodes);
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(500, 276);
      this.panel1.TabIndex = 5;
      // 
      // lblMessage
      // 
      this.lblMessage.Location = new System.Drawing.Point(15, 279);
      this.lblMessage.Name = "lblMessage";
      this.lblMessage.Size = new System.Drawing.Size(193, 23);
      this.lblMessage.TabIndex = 6;
      this.lblMessage.Text = "Working...";
      this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // btnForward
      // 
      this.btnForward.HighlightActiveButton = false;
      this.btnForward.Location = new System.Drawing.Point(282, 278);
      this.btnForward.Name = "btnForward";
      this.btnForward.ShowFocusRectangle = false;
      this.btnForward.Size = new System.Drawing.Size(66, 23);
      this.btnForward.TabIndex = 8;
      this.btnForward.Text = "Forward >";
      this.btnForward.UseThemes = false;
      this.btnForward.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
      this.btnForward.Click += new System.EventHandler(this.btnForward_Click);
      // 
      // btnBack
      // 
      this.btnBack.HighlightActiveButton = false;
      this.btnBack.Location = new System.Drawing.Point(210, 278);
      this.btnBack.Name = "btnBack";
      this.btnBack.ShowFocusRectangle = false;
      this.btnBack.Size = new System.Drawing.Size(66, 23);
      this.btnBack.TabIndex = 7;
      this.btnBack.Text = "< Back";
      this.btnBack.UseThemes = false;
      this.btnBack.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
      this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
      // 
      // linkLabelCancelScan
      // 
      this.linkLabelCancelScan.AutoSize = true;
      this.linkLabelCancelScan.Location = new System.Drawing.Point(132, 284);
      this.linkLabelCancelScan.Name = "linkLabelCancelScan";
      this.linkLabelCancelScan.Size = new System.Drawing.Size(65, 13);
      this.linkLabelCancelScan.TabIndex = 9;
      this.linkLabelCancelScan.TabStop = true;
      this.linkLabelCancelScan.Text = "Cancel Scan";
      this.linkLabelCancelScan.Visible = false;
      this.linkLabelCancelScan.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCancelScan_LinkClicked);
      // 
      // timer1
      // 
      this.timer1.Interval = 3000;
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // AdvancedPathForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoSize = true;
      this.ClientSize = new System.Drawing.Size(505, 314);
      this.Controls.Add(this.linkLabelCancelScan);
      this.Controls.Add(this.btnForward);
      this.Controls.Add(this.btnBack);
      this.Controls.Add(this.lblMessage);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Font = new System.Drawing.Font("Tahoma", 8F);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "AdvancedPathForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "Advanced Path Editor";
      this.TopMost = true;
      this.Load += new System.EventHandler(this.AdvancedPathForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxDetails)).EndInit();
      this.uiGroupBoxDetails.ResumeLayout(false);
      this.uiGroupBoxDetails.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxNodes)).EndInit();
      this.uiGroupBoxNodes.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxPath)).EndInit();
      this.uiGroupBoxPath.ResumeLayout(false);
      this.panelPath.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      this.panel3.PerformLayout();
      this.panel4.ResumeLayout(false);
      this.panel4.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

	}
}
