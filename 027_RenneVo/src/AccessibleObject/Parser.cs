/*
 * Compiles a path expression string into a delegate that searches an accessibility object tree,
 * and then runs that search on demand. Parse reads an optional "(anchor)" prefix. It then turns
 * each "/"-separated step into an IncompleteSelectDelegate that walks one axis iterator, and
 * chains the steps from last to first through complete_select_delegate. When a step's candidate
 * matches, it calls the rest of the chain and backtracks to its next candidate if the rest returns
 * null. Matched nodes are appended as the calls unwind, so the returned list starts with the last
 * step's node and ends with the first step's node. Labels, the deadline and two static FindIt
 * fields are the state shared between steps.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace RenneVo.AccessibleObject {
/// <summary>
/// Holds one parse at a time in its input and index fields, so a single instance should not parse
/// two strings concurrently; the delegates it returns keep no reference to those fields.
/// </summary>
public class Parser {

  /// <summary>
  /// Parser cursor: every parse_ and consume_ method reads input starting at index and moves index
  /// past what it consumed, so the order of calls decides what is read next.
  /// </summary>
  private string input;
  private int index;

  /// <summary>
  /// Read once per FindIt step at parse time and captured by generate_find_it, so assigning a new
  /// host after Parse does not affect delegates already built.
  /// </summary>
  public IFindItHost FindItHost { get; set; }

  /// <summary>
  /// Static, so shared by every Parser and every evaluation: find_it writes both fields and
  /// generate_pixel_offset_and_alt_location reads and then clears the location, so a FindIt step
  /// must run before an AltLocation step that relies on an inner-match rectangle.
  /// </summary>
  private static bool _priorLevelFindItTypeIsInnerMatch;
  private static System.Drawing.Rectangle? _priorLevelFindItFoundLocation;

  /// <summary>
  /// Uses C# short-circuit evaluation, so b is not evaluated for a node where a already returned
  /// true.
  /// </summary>
  private static PredicateDelegate
  generate_or_predicate(PredicateDelegate a, PredicateDelegate b) {
    return (IAxisIterator current) => {
      return (a(current) || b(current));
    };
  }

  /// <summary>
  /// Short-circuits like the Or form: b runs only when a is true, which matters when b is an
  /// expensive axis sub-path predicate.
  /// </summary>
  private static PredicateDelegate
  generate_and_predicate(PredicateDelegate a, PredicateDelegate b) {
    return (IAxisIterator current) => {
      return (a(current) && b(current));
    };
  }

  private static PredicateDelegate
  generate_not_predicate(PredicateDelegate a) {
    return (IAxisIterator current) => {
      return (!a(current));
    };
  }

  /// <summary>
  /// Each attribute predicate looks at the node the iterator is currently positioned on,
  /// current.Current.TreePosition.Current, and hands that one property to the comparison operator
  /// built from the path literal.
  /// </summary>
  private static PredicateDelegate
  generate_role_predicate(IBinaryOperator<AccessibleRole> op) {
    return (IAxisIterator current) => {
      return op.Evaluate(current.Current.TreePosition.Current.accRole);
    };
  }

  /// <summary>
  /// Compares the iterator's own Index, which is the position in the axis enumeration rather than a
  /// count of nodes with some role; for ChildAxisIterator it is the child position, while
  /// single-step axes only ever report 0.
  /// </summary>
  private static PredicateDelegate
  generate_index_predicate(IBinaryOperator<int> op) {
    return (IAxisIterator current) => {
      return op.Evaluate(current.Index);
    };
  }

  /// <summary>
  /// The string attribute predicates from here down share one shape and differ only in the property
  /// they read; the operator decides how a null property is treated.
  /// </summary>
  private static PredicateDelegate
  generate_name_predicate(IBinaryOperator<string> op) {
    return (IAxisIterator current) => {
      return op.Evaluate(current.Current.TreePosition.Current.accName);
    };
  }

  private static PredicateDelegate
  generate_value_predicate(IBinaryOperator<string> op) {
    return (IAxisIterator current) => {
      return op.Evaluate(current.Current.TreePosition.Current.accValue);
    };
  }

  private static PredicateDelegate
  generate_description_predicate(IBinaryOperator<string> op) {
    return (IAxisIterator current) => {
      return op.Evaluate(current.Current.TreePosition.Current.accDescription);
    };
  }

  private static PredicateDelegate
  generate_help_predicate(IBinaryOperator<string> op) {
    return (IAxisIterator current) => {
      return op.Evaluate(current.Current.TreePosition.Current.accHelp);
    };
  }

  /// <summary>
  /// HelpTopic is a nullable int, and BinaryOp_NullableIntEquality returns false for a node without
  /// a help topic.
  /// </summary>
  private static PredicateDelegate
  generate_helptopic_predicate(IBinaryOperator<int?> op) {
    return (IAxisIterator current) => {
      return op.Evaluate(current.Current.TreePosition.Current.accHelpTopic);
    };
  }

  private static PredicateDelegate
  generate_helpfile_predicate(IBinaryOperator<string> op) {
    return (IAxisIterator current) => {
      return op.Evaluate(current.Current.TreePosition.Current.accHelpFile);
    };
  }

  private static PredicateDelegate
  generate_keyboardshortcut_predicate(IBinaryOperator<string> op) {
    return (IAxisIterator current) => {
      return op.Evaluate(current.Current.TreePosition.Current.accKeyboardShortcut);
    };
  }

  private static PredicateDelegate
  generate_defaultaction_predicate(IBinaryOperator<string> op) {
    return (IAxisIterator current) => {
      return op.Evaluate(current.Current.TreePosition.Current.accDefaultAction);
    };
  }

  /// <summary>
  /// Nodes that are not backed by a window handle never match a WindowClass test; otherwise the
  /// class name is read with the native GetClassName into a 256-character buffer.
  /// </summary>
  private static PredicateDelegate
  generate_windowclass_predicate(IBinaryOperator<string> op) {
    return (IAxisIterator current) => {
      IntPtr hwnd = current.Current.TreePosition.Current.Window;
      if (hwnd == IntPtr.Zero) {
        return false;
      }
      StringBuilder name = new StringBuilder(256);
      RenneVo.AccessibleObject.NativeMethods.GetClassName(hwnd, name, name.Capacity+1);
      return op.Evaluate(name.ToString());
    };
  }

  /// <summary>
  /// Not static, because the lambda reads ScrapeText_ each time it runs; setting ScrapeText after
  /// Parse therefore still affects built predicates, and a missing delegate or a null scraped text
  /// makes the test false.
  /// </summary>
  private PredicateDelegate
  generate_scrapetext_predicate(IBinaryOperator<string> op) {
    return (IAxisIterator current) => {
      if (ScrapeText_ == null) {
        return false;
      }
      string text = ScrapeText_(current.Current.TreePosition.Current);
      if (text == null) {
        return false;
      }
      return op.Evaluate(text);
    };
  }

  /// <summary>
  /// The state name is resolved with Enum.Parse when the path is parsed, and a comma-separated list
  /// such as 'Focused, Selected' combines flags; the node matches only when every listed bit is
  /// set.
  /// </summary>
  private static PredicateDelegate
  generate_state_and_predicate(string state_string) {
    AccessibleStates state = (AccessibleStates)Enum.Parse(typeof(AccessibleStates), state_string);
    return (IAxisIterator current) => {
      return ((current.Current.TreePosition.Current.accState & state) == state);
    };
  }

  /// <summary>
  /// Used for "State!=": matches when none of the listed bits is set, so State!='Focused, Selected'
  /// rejects a node having either flag.
  /// </summary>
  private static PredicateDelegate
  generate_state_not_or_predicate(string state_string) {
      AccessibleStates state = (AccessibleStates)Enum.Parse(typeof(AccessibleStates), state_string);
      return (IAxisIterator current) => {
        return ((current.Current.TreePosition.Current.accState & state) == 0);
    };
  }

  /// <summary>
  /// Turns a complete sub-path into a yes/no test: the sub-path is run from the candidate's context
  /// and any non-null result counts as a match, its nodes being discarded.
  /// </summary>
  private static PredicateDelegate
  generate_selector_predicate(SelectDelegate select) {
    return (IAxisIterator current) => {
      return (select(current.Current) != null);
    };
  }

  /// <summary>
  /// Every step call goes through this wrapper, so the optional deadline is checked each time a
  /// step is entered (once per candidate of the previous step) and a TimeoutException aborts the
  /// whole search.
  /// </summary>
  private static SelectDelegate
  complete_select_delegate(IncompleteSelectDelegate initial, SelectDelegate finish) {
    return (ParserContext context) => {
      if (context.Stop.HasValue) {
        DateTime now = DateTime.Now;
        if (now > context.Stop.Value) {
          throw new TimeoutException();
        }
      }
      return initial(context, finish);
    };
  }

  /// <summary>
  /// First-match search with backtracking: candidates are tried in axis order, eval == null marks
  /// the final step, and when the rest of the path fails for a candidate the loop moves on to the
  /// next one.
  /// </summary>
  private static IncompleteSelectDelegate
  generate_predicate_selector<Axis>(PredicateDelegate predicate)
    where Axis : IAxisIterator, new() {
    return (ParserContext context, SelectDelegate eval) => {
      IAxisIterator current = new Axis();
      current.Reset(context);
      while (current.Next()) {
        if (predicate(current)) {
          if (eval == null) {
            List<IAccessibleObject> rv1 = new List<IAccessibleObject>();
            rv1.Add(current.Current.TreePosition.Current);
            return rv1;
          } else {
            List<IAccessibleObject> rv1 = eval(current.Current);
            if (rv1 != null) {
              rv1.Add(current.Current.TreePosition.Current);
              return rv1;
            }
          }
        }
      }
      return null;
    };
  }

  /// <summary>
  /// roleindex is zero-based and counts only nodes with the given role; for children with roles A,
  /// B, A, A and A[1], count reaches 1 at the third child. Unlike the other selectors it stops at
  /// that one node: if the rest of the path fails there it returns null without trying later nodes.
  /// </summary>
  private static IncompleteSelectDelegate
  generate_roleindex_selector<Axis>(AccessibleRole role, int roleindex)
    where Axis : IAxisIterator, new() {
    return (ParserContext context, SelectDelegate rest) => {
      IAxisIterator current = new Axis();
      current.Reset(context);
      int count = -1;
      while (current.Next()) {
        if (current.Current.TreePosition.Current.accRole == role) {
          ++count;
          if (count == roleindex) {
            List<IAccessibleObject> result;
            if (rest != null) {
              result = rest(current.Current);
              if (result == null) {
                return null;
              }
            } else {
              result = new List<IAccessibleObject>();
            }
            result.Add(current.Current.TreePosition.Current);
            return result;
          }
        }
      }
      return null;
    };
  }

  /// <summary>
  /// Asks the host to locate id inside the current node's screen rectangle, then accepts the found
  /// node only if both it and the current node have windows belonging to the same process.
  /// </summary>
  private static IAccessibleObject
  find_it(IAccessibleObject current, string id, IFindItHost findItHost)
  {
    if (findItHost == null)
    {
      return null;
    }

    if (!current.accLocation.HasValue)
    {
      return null;
    }
    System.Drawing.Rectangle found_location;
    System.Drawing.Point foundCentreLocation;
    IAccessibleObject foundIt;

    // The host receives a fresh Rectangle built from the node's location, and returns the matched
    // rectangle, a centre point and the found accessible object through out parameters.
    if (!findItHost.Find(id, new System.Drawing.Rectangle(current.accLocation.Value.X, current.accLocation.Value.Y, current.accLocation.Value.Width, current.accLocation.Value.Height), out found_location, out foundCentreLocation, out foundIt))
    {
      return null;
    }

    // The shared fields are written here, before the window and process checks below, so they stay
    // set even when those checks reject the match and null is returned.
    _priorLevelFindItTypeIsInnerMatch = findItHost.IsFindItTypeInnerMatchRectangle(id);
    if (_priorLevelFindItTypeIsInnerMatch)
    {
      _priorLevelFindItFoundLocation = found_location;
    }
    else
    {
      // When the id is not an inner-match type, the offset base becomes the found object's own
      // accessible location instead of the host's rectangle.
      _priorLevelFindItFoundLocation = foundIt.accLocation;
    }

    IntPtr current_window = current.Window;
    if (current_window == IntPtr.Zero)
    {
      return null;
    }
    uint current_process_id = RenneVo.AccessibleObject.NativeMethods.GetWindowProcessId(current_window);
    IntPtr window = foundIt.Window;
    if (window == IntPtr.Zero)
    {
      return null;
    }
    if (RenneVo.AccessibleObject.NativeMethods.GetWindowProcessId(window) != current_process_id)
    {
      return null;
    }

    return foundIt;
  }


  /// <summary>
  /// First strategy for resolving a screen point: asks the accessibility layer for the object at
  /// pt; a null result or any exception from that call yields null so the caller can fall back to
  /// pixel_offset_by_window.
  /// </summary>
  private static IAccessibleObject
  pixel_offset_by_accessibility(IAccessibleObject current, System.Drawing.Point pt, bool require_same_process) {
    IAccessibleObject node;
    try {
      node = GenericAccessibleObjectFactory.Default.AccessibleObjectFromPoint(pt);
      if (node == null) {
        return null;
      }
    } catch (Exception) {
      return null;
    }

    // With require_same_process the hit must live in the same process as the node the offset
    // started from; either node lacking a window handle also yields null.
    if (require_same_process) {
      IntPtr current_window = current.Window;
      if (current_window == IntPtr.Zero) {
        return null;
      }
      uint current_process_id = RenneVo.AccessibleObject.NativeMethods.GetWindowProcessId(current_window);
      IntPtr window = node.Window;
      if (window == IntPtr.Zero) {
        return null;
      }
      if (RenneVo.AccessibleObject.NativeMethods.GetWindowProcessId(window) != current_process_id) {
        return null;
      }
    }

    return node;
  }

  /// <summary>
  /// Fallback strategy that resolves a screen point by walking real windows: it descends from the
  /// root window to the deepest visible child under the point, climbs to the nearest window that
  /// has an accessible object, then drills down with HitTest.
  /// </summary>
  private static IAccessibleObject
  pixel_offset_by_window(IAccessibleObject current, System.Drawing.Point pt) {
    IntPtr current_window = current.Window;
    IntPtr top_window = RenneVo.AccessibleObject.NativeMethods.GetAncestor(current_window, NativeMethods.GetAncestorFlags.GA_ROOT);
    if (top_window == IntPtr.Zero) {
      return null;
    }
    // A null source handle means screen coordinates, so this converts pt into the root window's
    // client coordinates, which ChildWindowFromPointEx expects.
    RenneVo.AccessibleObject.NativeMethods.MapWindowPoints(IntPtr.Zero, top_window, ref pt, 1);

    IntPtr parent_window = top_window;
    while (true) {
      // Invisible and transparent windows are skipped so that overlays do not capture the point.
      IntPtr child_window = RenneVo.AccessibleObject.NativeMethods.ChildWindowFromPointEx(parent_window, pt, RenneVo.AccessibleObject.NativeMethods.ChildWindowFromPointFlags.CWP_SKIPINVISIBLE | RenneVo.AccessibleObject.NativeMethods.ChildWindowFromPointFlags.CWP_SKIPTRANSPARENT);
      if (child_window == IntPtr.Zero) {
        return null;
      }
      // ChildWindowFromPointEx returns the parent itself when no child lies under the point, which
      // marks the deepest window reached.
      if (child_window == parent_window) {
        break;
      }
      // Each descent re-expresses pt relative to the child's client area before the next lookup.
      RenneVo.AccessibleObject.NativeMethods.MapWindowPoints(parent_window, child_window, ref pt, 1);
      parent_window = child_window;
    }

    IAccessibleObject node = GenericAccessibleObjectFactory.Default.AccessibleObjectFromWindow(parent_window);
    // Some windows expose no accessible object; GA_PARENT climbs one level at a time until one
    // does, and reaching the top without one gives null.
    while (node == null) {
      parent_window = RenneVo.AccessibleObject.NativeMethods.GetAncestor(parent_window, NativeMethods.GetAncestorFlags.GA_PARENT);
      if (parent_window == IntPtr.Zero) {
          return null;
      }
      node = GenericAccessibleObjectFactory.Default.AccessibleObjectFromWindow(parent_window);
    }

    // pt goes back to screen coordinates before hit testing, undoing all the client-coordinate
    // conversions above.
    RenneVo.AccessibleObject.NativeMethods.MapWindowPoints(parent_window, IntPtr.Zero, ref pt, 1);
    bool empty;
    // HitTest is repeated on each returned child until it reports empty or returns null; the last
    // node reached is the result.
    IAccessibleObject result = node.HitTest(pt, out empty);
    if (empty) {
      return node;
    }
    while (result != null) {
      node = result;
      result = node.HitTest(pt, out empty);
      if (empty) {
        return node;
      }
    }
    return node;
  }
  /// <summary>
  /// Builds a step that jumps from the current node to whatever lies at a pixel offset from its
  /// top-left corner, optionally filters it with a predicate, and then continues the path from that
  /// node.
  /// </summary>
  private static IncompleteSelectDelegate
  generate_pixel_offset(int x, int y, int dpix, int dpiy, bool require_same_process, PredicateDelegate predicate) {
    return (ParserContext context, SelectDelegate eval) => {
      int global_x;
      int global_y;
      // Offsets are written for the dpix/dpiy they were measured at; 96 needs no scaling, and any
      // other value reads the desktop DPI through a Graphics object that the using block disposes.
      if (dpix != 96 || dpiy != 96) {
        int global_dpix;
        int global_dpiy;
        using (var g = System.Drawing.Graphics.FromHwnd(RenneVo.AccessibleObject.NativeMethods.GetDesktopWindow())) {
          global_dpix = (int)g.DpiX;
          global_dpiy = (int)g.DpiY;
        }

        // Integer arithmetic truncates: x = 10 measured at 96 on a 144 DPI desktop gives 10 * 144
        // / 96 = 15, while x = 5 at 96 on 120 gives 600 / 96 = 6.
        global_x = x * global_dpix / dpix;
        global_y = y * global_dpiy / dpiy;
      } else {
        global_x = x;
        global_y = y;
      }
      System.Drawing.Rectangle? location = context.TreePosition.Current.accLocation;
      if (!location.HasValue) {
        return null;
      }
      // The offset is added to the node's screen rectangle, so a node with no location cannot be
      // used as an origin and the step fails.
      System.Drawing.Point pt = new System.Drawing.Point(location.Value.Left + global_x, location.Value.Top + global_y);
      IAccessibleObject node = pixel_offset_by_accessibility(context.TreePosition.Current, pt, require_same_process);
      if (node == null) {
        node = pixel_offset_by_window(context.TreePosition.Current, pt);
      }
      if (node == null) {
        return null;
      }
      // The new context shares the same label dictionary and deadline, but its tree position has
      // no parent information, so a later sibling axis will have to look the parent up.
      ParserContext new_context = new ParserContext(new ParserTreeContext(node), context.SavedNodes, context.Stop);
      if (predicate != null) {
        // SelfAxisIterator yields only the given node, letting the ordinary predicate delegates be
        // evaluated on a single node; one Next call positions it.
        IAxisIterator current = new SelfAxisIterator();
        current.Reset(new_context);
        current.Next();
        if (!predicate(current)) {
          return null;
        }
      }
      if (eval == null) {
        List<IAccessibleObject> rv1 = new List<IAccessibleObject>();
        rv1.Add(node);
        return rv1;
      } else {
        List<IAccessibleObject> rv1 = eval(new_context);
        if (rv1 != null) {
          rv1.Add(node);
          return rv1;
        }
      }
      return null;
    };
  }

  /// <summary>
  /// Like generate_pixel_offset, except that the offset base can come from the rectangle recorded
  /// by a preceding FindIt step, and the accessibility lookup is repeated until it settles.
  /// </summary>
  private static IncompleteSelectDelegate
  generate_pixel_offset_and_alt_location(int x, int y, int dpix, int dpiy, bool require_same_process, PredicateDelegate predicate) {
    return (ParserContext context, SelectDelegate eval) => {
      int global_x;
      int global_y;
      if (dpix != 96 || dpiy != 96) {
        int global_dpix;
        int global_dpiy;
        using (var g = System.Drawing.Graphics.FromHwnd(RenneVo.AccessibleObject.NativeMethods.GetDesktopWindow())) {
          global_dpix = (int)g.DpiX;
          global_dpiy = (int)g.DpiY;
        }

        global_x = x * global_dpix / dpix;
        global_y = y * global_dpiy / dpiy;
      } else {
        global_x = x;
        global_y = y;
      }
      System.Drawing.Rectangle? location = context.TreePosition.Current.accLocation;
      if (!location.HasValue) {
        return null;
      }
      // After an inner-match FindIt the stored rectangle is required; otherwise the current node's
      // own location overwrites it and serves as the base.
      if (_priorLevelFindItTypeIsInnerMatch)
      {
        if (!_priorLevelFindItFoundLocation.HasValue)
        {
          return null; //Nothing yet from findIt to use as the offset point
        }
      }
      else
      {
        _priorLevelFindItFoundLocation = location.Value;
      }
      System.Drawing.Point pt = new System.Drawing.Point(_priorLevelFindItFoundLocation.Value.Left + global_x, _priorLevelFindItFoundLocation.Value.Top + global_y);
      // Clearing the shared location makes a second inner-match AltLocation step without a new
      // FindIt return null instead of reusing a stale rectangle.
      _priorLevelFindItFoundLocation = null;

      IAccessibleObject node = null;
      IAccessibleObject node1 = null;
      // Queries the point up to four times and stops as soon as two consecutive results agree on
      // location, name, role and value; for example stable results at queries one and two end the
      // loop after the second query. If no pair agrees, node is the fourth result.
      for (int i = 0; i < 4; ++i) {
        node = pixel_offset_by_accessibility(context.TreePosition.Current, pt, require_same_process);

        if ((node != null) && (node1 != null)) {
          System.Drawing.Rectangle? l1 = node.accLocation;
          System.Drawing.Rectangle? l2 = node1.accLocation;
          if ((l1.HasValue == l2.HasValue)
            && (!l1.HasValue || (l1.GetValueOrDefault() == l2.GetValueOrDefault()))
            && ((node.accName) == (node1.accName))
            && ((node.accRole) == (node1.accRole))
            && ((node.accValue) == (node1.accValue))) {
            break;
          }
        }
        node1 = node;
      }
      // Only when the last accessibility query found nothing does the window-walking fallback run.
      if (node == null) {
        node = pixel_offset_by_window(context.TreePosition.Current, pt);
      }
      if (node == null) {
        return null;
      }
      ParserContext new_context = new ParserContext(new ParserTreeContext(node), context.SavedNodes, context.Stop);
      if (predicate != null) {
        IAxisIterator current = new SelfAxisIterator();
        current.Reset(new_context);
        current.Next();
        if (!predicate(current)) {
          return null;
        }
      }
      if (eval == null) {
        List<IAccessibleObject> rv1 = new List<IAccessibleObject>();
        rv1.Add(node);
        return rv1;
      } else {
        List<IAccessibleObject> rv1 = eval(new_context);
        if (rv1 != null) {
          rv1.Add(node);
          return rv1;
        }
      }
      return null;
    };
  }

  /// <summary>
  /// Builds the step for the FindIt function: the host search replaces the current node, the
  /// optional bracket predicate filters it, and the path continues from the found node.
  /// </summary>
  private static IncompleteSelectDelegate generate_find_it(string id, PredicateDelegate predicate, IFindItHost findItHost) {
    return (ParserContext context, SelectDelegate eval) => {
      System.Drawing.Rectangle? location = context.TreePosition.Current.accLocation;
      if (!location.HasValue) {
        return null;
      }
      // A null result covers every failure inside find_it: no host, no location, no match, a
      // missing window handle or a different process.
      IAccessibleObject resultNode = find_it(context.TreePosition.Current, id, findItHost);
      if (resultNode == null) {
        return null;
      }
      ParserContext new_context = new ParserContext(new ParserTreeContext(resultNode), context.SavedNodes, context.Stop);
      if (predicate != null) {
        IAxisIterator current = new SelfAxisIterator();
        current.Reset(new_context);
        current.Next();
        if (!predicate(current)) {
          return null;
        }
      }
      if (eval == null) {
        List<IAccessibleObject> rv1 = new List<IAccessibleObject>();
        rv1.Add(resultNode);
        return rv1;
      } else {
        List<IAccessibleObject> rv1 = eval(new_context);
        if (rv1 != null) {
          rv1.Add(resultNode);
          return rv1;
        }
      }
      return null;
    };
  }

  //-----------------------
    // PixelOffset static method
  //-----------------------
  public static IAccessibleObject
  PixelOffset(IAccessibleObject current, int x, int y, int dpix, int dpiy, bool require_same_process) {
    // Runs a single pixel-offset step with no following steps, no predicate, no deadline and a
    // fresh label dictionary; result[0] is the node at the offset, or null is returned when
    // nothing was found.
    List<IAccessibleObject> result = generate_pixel_offset(x, y, dpix, dpiy, require_same_process, null)(new ParserContext(new ParserTreeContext(current), null), null);
    if (result == null) {
      return null;
    }
    return result[0];
  }

  //-----------------------
    // PixelOffsetAndAltLocation
  //-----------------------
  public static IAccessibleObject
  PixelOffsetAndAltLocation(IAccessibleObject current, int x, int y, int dpix, int dpiy, bool require_same_process) {
    // Same as PixelOffset but with the AltLocation step, so a rectangle left in the shared static
    // fields by an earlier FindIt can become the offset base.
    List<IAccessibleObject> result = generate_pixel_offset_and_alt_location(x, y, dpix, dpiy, require_same_process, null)(new ParserContext(new ParserTreeContext(current), null), null);
    if (result == null) {
      return null;
    }
    return result[0];
  }

  /// <summary>
  /// Picks, in axis order, the first node whose role equals role and for which the rest of the path
  /// succeeds.
  /// </summary>
  private static IncompleteSelectDelegate
  generate_role_selector<Axis>(AccessibleRole role)
    where Axis : IAxisIterator, new() {
    return (ParserContext context, SelectDelegate eval) => {
      IAxisIterator current = new Axis();
      current.Reset(context);
      while (current.Next()) {
        if (current.Current.TreePosition.Current.accRole == role) {
          if (eval == null) {
            List<IAccessibleObject> rv1 = new List<IAccessibleObject>();
            rv1.Add(current.Current.TreePosition.Current);
            return rv1;
          } else {
            List<IAccessibleObject> rv1 = eval(current.Current);
            if (rv1 != null) {
              rv1.Add(current.Current.TreePosition.Current);
              return rv1;
            }
          }
        }
      }
      return null;
    };
  }

  /// <summary>
  /// Checks the role before the predicate, so the possibly costly predicate runs only on nodes that
  /// already have the right role.
  /// </summary>
  private static IncompleteSelectDelegate
  generate_role_predicate_selector<Axis>(AccessibleRole role, PredicateDelegate predicate)
    where Axis : IAxisIterator, new() {
    return (ParserContext context, SelectDelegate eval) => {
      IAxisIterator current = new Axis();
      current.Reset(context);
      while (current.Next()) {
        if (current.Current.TreePosition.Current.accRole == role &&
            predicate(current)) {
          if (eval == null) {
            List<IAccessibleObject> rv1 = new List<IAccessibleObject>();
            rv1.Add(current.Current.TreePosition.Current);
            return rv1;
          } else {
            List<IAccessibleObject> rv1 = eval(current.Current);
            if (rv1 != null) {
              rv1.Add(current.Current.TreePosition.Current);
              return rv1;
            }
          }
        }
      }
      return null;
    };
  }

  /// <summary>
  /// The "*" selector with no brackets: every node the axis yields is a candidate, again with
  /// backtracking over the rest of the path.
  /// </summary>
  private static IncompleteSelectDelegate
  generate_child_selector<Axis>()
    where Axis : IAxisIterator, new() {
    return (ParserContext context, SelectDelegate eval) => {
      IAxisIterator current = new Axis();
      current.Reset(context);
      while (current.Next()) {
        if (eval == null) {
          List<IAccessibleObject> rv1 = new List<IAccessibleObject>();
          rv1.Add(current.Current.TreePosition.Current);
          return rv1;
        } else {
          List<IAccessibleObject> rv1 = eval(current.Current);
          if (rv1 != null) {
            rv1.Add(current.Current.TreePosition.Current);
            return rv1;
          }
        }
      }
      return null;
    };
  }

  /// <summary>
  /// Stores the current tree position under name, replacing any earlier label with that name; the
  /// entry is a reference that is not removed if the rest of the path later fails.
  /// </summary>
  private static IncompleteSelectDelegate
  generate_save_node(string name) {
    return (ParserContext context, SelectDelegate eval) => {
      context.SavedNodes[name] = context.TreePosition;
      if (eval == null) {
        List<IAccessibleObject> rv1 = new List<IAccessibleObject>();
        rv1.Add(context.TreePosition.Current);
        return rv1;
      } else {
        List<IAccessibleObject> rv1 = eval(context);
        if (rv1 != null) {
          rv1.Add(context.TreePosition.Current);
          return rv1;
        }
      }
      return null;
    };
  }

  /// <summary>
  /// Jumps to the top node when name is "top" in any letter case under the current culture, or else
  /// to a labelled position; an unknown label throws at evaluation time, not at parse time.
  /// </summary>
  private static IncompleteSelectDelegate
  generate_load_node(string name) {
    return (ParserContext context, SelectDelegate eval) => {
      if (string.Compare(name, "top", StringComparison.CurrentCultureIgnoreCase) == 0) {
        IAccessibleObject top = context.TreePosition.Current.NavigateTop();
        if (top == null) {
          return null;
        }
        // The jump overwrites TreePosition in the context that was passed in rather than building
        // a new context.
        context.TreePosition = new ParserTreeContext(top);
      } else {
        if (!context.SavedNodes.ContainsKey(name)) {
          throw new Exception("Could not find variable '" + name + "'");
        }
        context.TreePosition = context.SavedNodes[name];
      }
      if (eval == null) {
        List<IAccessibleObject> rv1 = new List<IAccessibleObject>();
        rv1.Add(context.TreePosition.Current);
        return rv1;
      } else {
        List<IAccessibleObject> rv1 = eval(context);
        if (rv1 != null) {
          rv1.Add(context.TreePosition.Current);
          return rv1;
        }
      }
      return null;
    };
  }

  /// <summary>
  /// Handles "(/path)(/path)...": alternatives are tried in order, and the rest of the path
  /// continues from sel[0], which is the alternative's deepest match because results are ordered
  /// deepest first.
  /// </summary>
  private static IncompleteSelectDelegate
  generate_subpath_selector<Axis>(List<SelectDelegate> subpaths)
    where Axis : IAxisIterator, new() {
    return (ParserContext context, SelectDelegate eval) => {
      foreach (SelectDelegate subpath in subpaths) {
        List<IAccessibleObject> sel = subpath(context);
        if (sel != null && sel.Count > 0) {
          // If the rest fails from one alternative's match, the next alternative is tried; on
          // success the rest's nodes come first and the alternative's nodes follow.
          if (eval != null) {
            List<IAccessibleObject> rv1 = eval(new ParserContext(new ParserTreeContext(sel[0]), context.SavedNodes, context.Stop));
            if (rv1 != null) {
              rv1.AddRange(sel);
              return rv1;
            }
          } else {
            return sel;
          }
        }
      }
      return null;
    };
  }

  /// <summary>
  /// Handles "//": tries the next step at the current node itself first, then searches deeper with
  /// an explicit stack. eval is called without a null check because do_parse_path always pushes a
  /// node selector straight after this step.
  /// </summary>
  private static IncompleteSelectDelegate
  generate_descendant_selector<Axis>()
    where Axis : IAxisIterator, new() {
    return (ParserContext context, SelectDelegate eval) => {
      List<IAccessibleObject> rv1 = eval(context);
      if (rv1 != null) {
        return rv1;
      }
      Stack<descendant_context<Axis>> pending = new Stack<descendant_context<Axis>>();
      descendant_context<Axis> start = new descendant_context<Axis>();
      start.axis_state = new Axis();
      start.axis_state.Reset(context);
      start.trace = new List<IAccessibleObject>();
      pending.Push(start);
      while (pending.Count != 0) {
        // Each popped level tests all of its candidates before any deeper level is searched, and
        // the candidate pushed last is expanded first.
        descendant_context<Axis> item = pending.Pop();
        while (item.axis_state.Next()) {
          rv1 = eval(item.axis_state.Current);
          if (rv1 != null) {
            rv1.Add(item.axis_state.Current.TreePosition.Current);
            // trace holds the intermediate nodes from the search start down to the matching node's
            // parent; reversing it keeps the list ordered deepest first.
            item.trace.Reverse();
            rv1.AddRange(item.trace);
            return rv1;
          }
          descendant_context<Axis> child = new descendant_context<Axis>();
          child.axis_state = new Axis();
          // The iterator reuses and mutates its Current context, so the child search needs its own
          // clone of that position.
          child.axis_state.Reset(item.axis_state.Current.Clone());
          child.trace = new List<IAccessibleObject>(item.trace);
          child.trace.Add(item.axis_state.Current.TreePosition.Current);
          pending.Push(child);
        }
      }
      return null;
    };
  }


  /// <summary>
  /// A node plus lazily computed parent information, which the sibling axes need in order to step
  /// through the parent's children.
  /// </summary>
  public class ParserTreeContext {
    private IAccessibleObject Current_;

    // Some parsing points need parent information, which can be expensive to
    // find. The following three values cache the index of the child within
    // the parent which corresponds to the current node, the parent, and
    // whether we have gone and looked up the parent already.
    private bool HasParentInfo_;
    private IAccessibleObject Parent_;
    private int ChildIndex_;

    public IAccessibleObject Current {
      get { return Current_; }
      set { Current_ = value; }
    }
    public bool HasParentInfo {
      get { return HasParentInfo_; }
    }
    /// <summary>
    /// The first read navigates to the parent and finds the current node among its children with
    /// AccMatch; if it matches no child or more than one, the parent is reported as null. Either
    /// outcome is cached, so a failed lookup is not retried.
    /// </summary>
    public IAccessibleObject Parent {
      get {
        if (HasParentInfo_) {
          return Parent_;
        }
        HasParentInfo_ = true;
        Parent_ = Current_.NavigateParent();
        if (Parent_ == null) {
          return null;
        }
        List<IAccessibleObject> children = Parent_.Children;
        for (int i = 0; i < children.Count; ++i) {
          if (AccessibleObjects.AccMatch(Current_, children[i])) {
            // A second match means the child position is ambiguous, e.g. children X, Y, X' where
            // both X and X' match the current node.
            if (ChildIndex_ == -1) {
              ChildIndex_ = i;
            } else {
              Parent_ = null;
              return null;
            }
          }
        }
        if (ChildIndex_ == -1) {
          Parent_ = null;
          return null;
        }
        return Parent_;
      }
    }
    /// <summary>
    /// Settable so that the sibling iterators can step through the parent's children in place.
    /// </summary>
    public int ChildIndex {
      get { return ChildIndex_; }
      set { ChildIndex_ = value; }
    }

    private ParserTreeContext(IAccessibleObject current, IAccessibleObject parent, int childIndex, bool hasParentInfo) {
      Current_ = current;
      Parent_ = parent;
      ChildIndex_ = childIndex;
      HasParentInfo_ = hasParentInfo;
    }
    public ParserTreeContext(IAccessibleObject current) : this(current, null, -1, false) {
    }
    /// <summary>
    /// Used when the parent and position are already known, such as by ChildAxisIterator, so no
    /// lookup is needed later.
    /// </summary>
    public ParserTreeContext(IAccessibleObject current, IAccessibleObject parent, int childIndex) : this(current, parent, childIndex, true) {
    }

    /// <summary>
    /// Copies the four fields only; the accessible objects themselves are shared by the original
    /// and the clone.
    /// </summary>
    public ParserTreeContext Clone() {
      return new ParserTreeContext(Current_, Parent_, ChildIndex_, HasParentInfo_);
    }
  }

  /// <summary>
  /// Evaluation state passed to every step: the current position, the labels from Label steps and
  /// an optional deadline after which the next step throws.
  /// </summary>
  public class ParserContext {
    public ParserTreeContext TreePosition;
    public Dictionary<string, ParserTreeContext> SavedNodes;
    public DateTime? Stop;

    public ParserContext(ParserTreeContext treePosition, Dictionary<string, ParserTreeContext> savedNodes, DateTime? stop) {
      TreePosition = treePosition;
      SavedNodes = savedNodes;
      Stop = stop;
    }
    public ParserContext(ParserTreeContext treePosition, DateTime? stop) : this(treePosition, new Dictionary<string, ParserTreeContext>(), stop) {
    }

    /// <summary>
    /// Copies the label dictionary and clones each saved position, so labels added or moved through
    /// the clone do not show in the original.
    /// </summary>
    public ParserContext Clone() {
      ParserContext rv = new ParserContext(null, null, Stop);
      rv.TreePosition = TreePosition.Clone();
      if (SavedNodes != null) {
        rv.SavedNodes = new Dictionary<string, ParserTreeContext>();
        foreach (KeyValuePair<string, ParserTreeContext> item in SavedNodes) {
          rv.SavedNodes.Add(item.Key, item.Value.Clone());
        }
      }
      return rv;
    }
  }

  /// <summary>
  /// Returns the matched nodes deepest first, or null when the path cannot be matched from the
  /// given context.
  /// </summary>
  public delegate List<IAccessibleObject> SelectDelegate(ParserContext context);

  private delegate bool PredicateDelegate(IAxisIterator current);
  /// <summary>
  /// A step that still needs the rest of the path; eval is null for the last step.
  /// </summary>
  private delegate List<IAccessibleObject> IncompleteSelectDelegate(ParserContext context, SelectDelegate eval);
  public delegate string StringAttributeDelegate(IAccessibleObject current);
  /// <summary>
  /// Maps string attribute names used in predicates to the builders of their tests; it is shared by
  /// all parsers and copied per instance.
  /// </summary>
  private static readonly Dictionary<string, StringPredicateGeneratorDelegate> global_string_attributes;
  /// <summary>
  /// Per-instance copy of the shared table plus ScrapeText, which needs an instance because its
  /// test reads this parser's ScrapeText delegate.
  /// </summary>
  private readonly Dictionary<string, StringPredicateGeneratorDelegate> string_attributes;
  /// <summary>
  /// Attribute names that accept only "=" and "!="; State takes flag names, Role takes a name or
  /// number, and Index and HelpTopic take integers.
  /// </summary>
  private static readonly string[] int_attributes;

  static Parser() {
    global_string_attributes = new Dictionary<string, StringPredicateGeneratorDelegate>();
    global_string_attributes.Add("Name", generate_name_predicate);
    global_string_attributes.Add("Value", generate_value_predicate);
    global_string_attributes.Add("Description", generate_description_predicate);
    global_string_attributes.Add("Help", generate_help_predicate);
    global_string_attributes.Add("HelpFile", generate_helpfile_predicate);
    global_string_attributes.Add("KeyboardShortcut", generate_keyboardshortcut_predicate);
    global_string_attributes.Add("DefaultAction", generate_defaultaction_predicate);
    global_string_attributes.Add("WindowClass", generate_windowclass_predicate);

    int_attributes = new string[] { "State", "Index", "HelpTopic", "Role" };
  }

  /// <summary>
  /// Builds the per-parser attribute table; FindItHost may be null, in which case FindIt steps
  /// never match.
  /// </summary>
  public Parser(IFindItHost findItHost) {
    FindItHost = findItHost;

    string_attributes = new Dictionary<string, StringPredicateGeneratorDelegate>(global_string_attributes);
    string_attributes.Add("ScrapeText", generate_scrapetext_predicate);
  }

  /// <summary>
  /// Returns null when the input holds only an anchor or is empty; for "(main)/Window" anchor is
  /// "main". Any text left unparsed raises a ParserException.
  /// </summary>
  public SelectDelegate Parse(string Input, out string anchor) {
    input = Input;
    index = 0;

    SelectDelegate rv = parse_anchor_path(out anchor);
    if (index != input.Length) {
      throw new ParserException("Extra data found after path", input, index);
    }
    return rv;
  }

  /// <summary>
  /// Exact, case-sensitive match at the cursor; the cursor advances only on success, so failed
  /// probes can be chained safely, e.g. token_match("=") after token_match("!").
  /// </summary>
  private bool token_match(string test) {
    if (input.Length - index < test.Length) {
      return false;
    }
    bool rv = (input.Substring(index, test.Length) == test);
    if (rv) {
      index += test.Length;
    }
    return rv;
  }

  /// <summary>
  /// The anchor is every character up to the first ')', with no escaping, so an anchor cannot
  /// itself contain ')'.
  /// </summary>
  private SelectDelegate
  parse_anchor_path(out string anchor) {
    {
      anchor = null;
      if (token_match("(")) {
        StringBuilder str = new StringBuilder();
        while (index < input.Length) {
          char c = input[index];
          if (c == ')') {
            break;
          }
          str.Append(c);
          ++index;
        }
        anchor = str.ToString();
        if (!token_match(")")) {
          throw new ParserException("')' not found at end of anchor", input, index);
        }
      }
      if (index == input.Length) {
        // There was nothing after the anchor, so it doesn't make sense to try
        // to parse a path
        return null;
      }
      return parse_path<ChildAxisIterator>();
    }
  }

/// <summary>
/// Parses ":Function(name='value',...)" with an optional "[predicate]". At least one parameter is
/// required, no whitespace is skipped, and a repeated parameter name makes Dictionary.Add throw.
/// </summary>
private IncompleteSelectDelegate
parse_function_call() {
    string function = parse_string_identifier();
    if (!token_match("(")) {
      throw new ParserException("'(' not found at function call", input, index);
    }
    Dictionary<string, string> parameters = new Dictionary<string, string>();
    do {
      string name = parse_string_identifier();
      if (!token_match("=")) {
        throw new ParserException("'=' not found in parameter list", input, index);
      }
      string value = parse_string_value();
      parameters.Add(name, value);
    } while (token_match(","));
    if (!token_match(")")) {
      throw new ParserException("')' not found at function call", input, index);
    }

    // The bracket predicate is parsed before the function name is checked; only the pixel-offset
    // and FindIt functions use it, while Label and GoTo ignore it.
    PredicateDelegate predicate = null;
    if (token_match("[")) {
      predicate = parse_predicate_expression();
      if (!token_match("]")) {
        throw new ParserException("Closing ']' not found for predicate after function call", input, index);
      }
    }

    //-----------------------
      // PixelOffset parser
    //-----------------------
    if (function == "PixelOffset") {
      // Defaults: zero offset, values measured at 96 DPI, and hits restricted to the starting
      // node's process.
      int x = 0;
      int y = 0;
      int dpix = 96;
      int dpiy = 96;
      bool require_same_process = true;
      foreach (string param in parameters.Keys) {
        if (param == "x") {
          if (!int.TryParse(parameters["x"], out x)) {
            throw new ParserException("Invalid parameter value for x", input, index);
          }
        } else if (param == "y") {
          if (!int.TryParse(parameters["y"], out y)) {
            throw new ParserException("Invalid parameter value for y", input, index);
          }
        } else if (param == "dpix") {
          if (!int.TryParse(parameters["dpix"], out dpix)) {
            throw new ParserException("Invalid parameter value for dpix", input, index);
          }
        } else if (param == "dpiy") {
          if (!int.TryParse(parameters["dpiy"], out dpiy)) {
            throw new ParserException("Invalid parameter value for dpiy", input, index);
          }
        } else if (param == "sameProcess") {
          int tmp;
          // sameProcess accepts only '0' or '1'; '0' lets the accessibility hit come from any
          // process.
          if (!int.TryParse(parameters["sameProcess"], out tmp) || tmp < 0 || tmp > 1) {
            throw new ParserException("Invalid parameter value for sameProcess", input, index);
          }
          if (tmp == 0) {
            require_same_process = false;
          }
        } else {
          throw new ParserException("Unknown parameter '" + param + "'", input, index);
        }
      }
      return generate_pixel_offset(x, y, dpix, dpiy, require_same_process, predicate);
    } else
    if (function == "PixelOffsetAndAltLocation") {
      // Accepts the same parameters as PixelOffset plus w and h, which are checked to be integers.
      int x = 0;
      int y = 0;
      int w = 0;
      int h = 0;
      int dpix = 96;
      int dpiy = 96;
      bool require_same_process = true;
      foreach (string param in parameters.Keys) {
        if (param == "x") {
          if (!int.TryParse(parameters["x"], out x)) {
            throw new ParserException("Invalid parameter value for x", input, index);
          }
        } else if (param == "y") {
          if (!int.TryParse(parameters["y"], out y)) {
            throw new ParserException("Invalid parameter value for y", input, index);
          }
        } else if (param == "w") {
          if (!int.TryParse(parameters["w"], out w)) {
            throw new ParserException("Invalid parameter value for w", input, index);
          }
        } else if (param == "h") {
          if (!int.TryParse(parameters["h"], out h)) {
            throw new ParserException("Invalid parameter value for h", input, index);
          }
        } else if (param == "dpix") {
          if (!int.TryParse(parameters["dpix"], out dpix)) {
            throw new ParserException("Invalid parameter value for dpix", input, index);
          }
        } else if (param == "dpiy") {
          if (!int.TryParse(parameters["dpiy"], out dpiy)) {
            throw new ParserException("Invalid parameter value for dpiy", input, index);
          }
        } else if (param == "sameProcess") {
          int tmp;
          if (!int.TryParse(parameters["sameProcess"], out tmp) || tmp < 0 || tmp > 1) {
            throw new ParserException("Invalid parameter value for sameProcess", input, index);
          }
          if (tmp == 0) {
            require_same_process = false;
          }
        } else {
          throw new ParserException("Unknown parameter '" + param + "'", input, index);
        }
      }
      return generate_pixel_offset_and_alt_location(x, y, dpix, dpiy, require_same_process, predicate);
    } else
    //-----------------------
      // Label parser
    //-----------------------
    if (function == "Label") {
      // Label requires a lowercase 'name' parameter and records the current position under that
      // name.
      string name = null;
      foreach (string param in parameters.Keys) {
        if (param == "name") {
          name = parameters["name"];
        } else {
          throw new ParserException("Unknown parameter '" + param + "'", input, index);
        }
      }
      if (name == null) {
        throw new ParserException("Parameter 'name' not specified", input, index);
      }
      return generate_save_node(name);
    } else
    //-----------------------
      // GoTo parser
    //-----------------------
    if (function == "GoTo") {
      // GoTo uses a capitalised 'Name', unlike Label, and either jumps to a label or, for 'top',
      // to the top node.
      string name = null;
      foreach (string param in parameters.Keys) {
        if (param == "Name") {
          name = parameters["Name"];
        } else {
          throw new ParserException("Unknown parameter '" + param + "'", input, index);
        }
      }
      if (name == null) {
        throw new ParserException("Parameter 'Name' not specified", input, index);
      }
      return generate_load_node(name);
    } else
    //-----------------------
      // FindIt parser
    //-----------------------
    if (function == "FindIt") {
      // FindIt accepts the id under three spellings: Id, ID or id.
      string id = null;
      foreach (string param in parameters.Keys) {
        if (param == "Id") {
          id = parameters["Id"];
        }
        else if (param == "ID") {
          id = parameters["ID"];
        } else if (param == "id") {
          id = parameters["id"];
        } else {
          throw new ParserException("Unknown parameter '" + param + "'", input, index);
        }
      }
      if (id == null) {
        throw new ParserException("Parameter 'Name' not specified", input, index);
      }
      return generate_find_it(id, predicate, FindItHost);
    }


    throw new ParserException("Unknown function '" + function + "'", input, index);
  }

  /// <summary>
  /// Parses "/"-separated steps onto the stack. A leading "/" here means "//" because the separator
  /// was already consumed; ":" starts a function, "#" a comment, "(" alternatives. "Axis:" switches
  /// the iterator for this and all later steps by recursing and returning, e.g.
  /// "/Window/Down:PushButton".
  /// </summary>
  private void
  do_parse_path<Axis>(ref Stack<IncompleteSelectDelegate> stack)
    where Axis : IAxisIterator, new() {
    do {
      if (token_match("/")) {
        stack.Push(generate_descendant_selector<Axis>());
        string role = parse_string_identifier();
        stack.Push(parse_node_selector<Axis>(role));
      } else if (token_match(":")) {
        stack.Push(parse_function_call());
      } else if (token_match("#")) {
        // Comments push no step, so a path made only of comments builds no selector at all.
        consume_comment_string();
      } else if (token_match("(")) {
        // Every alternative must start with its own "/", as in "(/Client)(/Pane/Client)".
        List<SelectDelegate> subpaths = new List<SelectDelegate>();
        do {
          subpaths.Add(parse_path<Axis>());
          if (!token_match(")")) {
            throw new ParserException("')' not found at end of subpath", input, index);
          }
        } while (token_match("("));
        stack.Push(generate_subpath_selector<Axis>(subpaths));
      } else {
        string axis = parse_string_identifier();
        if (token_match(":")) {
          // Axis names are matched case-sensitively; on failure the reported position points back
          // to the start of the name.
          foreach (string axis_item in Enum.GetNames(typeof(axes))) {
            if (String.CompareOrdinal(axis, axis_item) == 0) {
              switch ((axes)Enum.Parse(typeof(axes), axis_item)) {
                case axes.Child:
                  do_parse_path<ChildAxisIterator>(ref stack);
                  return;
                case axes.Down:
                  do_parse_path<DownAxisIterator>(ref stack);
                  return;
                case axes.Left:
                  do_parse_path<LeftAxisIterator>(ref stack);
                  return;
                case axes.LogicalChild:
                  do_parse_path<LogicalChildAxisIterator>(ref stack);
                  return;
                case axes.LogicalNext:
                  do_parse_path<LogicalNextAxisIterator>(ref stack);
                  return;
                case axes.LogicalPrev:
                  do_parse_path<LogicalPrevAxisIterator>(ref stack);
                  return;
                case axes.SiblingNext:
                  do_parse_path<SiblingNextAxisIterator>(ref stack);
                  return;
                case axes.Parent:
                  do_parse_path<ParentAxisIterator>(ref stack);
                  return;
                case axes.SiblingPrev:
                  do_parse_path<SiblingPrevAxisIterator>(ref stack);
                  return;
                case axes.Right:
                  do_parse_path<RightAxisIterator>(ref stack);
                  return;
                case axes.Up:
                  do_parse_path<UpAxisIterator>(ref stack);
                  return;
              }
            }
          }
          throw new ParserException("Invalid axis name", input, index - axis.Length);
        } else {
          stack.Push(parse_node_selector<Axis>(axis));
        }
      }
    } while (token_match("/"));
  }

  /// <summary>
  /// Steps are pushed first to last, so popping visits the last step first: it is completed with
  /// null as its rest, each earlier step wraps the later ones, and sel ends up as the first step.
  /// An empty stack returns null.
  /// </summary>
  private SelectDelegate
  parse_path<Axis>() where Axis : IAxisIterator, new() {
    if (!token_match("/")) {
      throw new ParserException("'/' not found at beginning of path", input, index);
    }

    Stack<IncompleteSelectDelegate> stack = new Stack<IncompleteSelectDelegate>();

    do_parse_path<Axis>(ref stack);

    SelectDelegate sel = null;
    while (stack.Count != 0) {
      sel = complete_select_delegate(stack.Pop(), sel);
    }
    return sel;
  }

  /// <summary>
  /// Resolves a step's node test: an exact AccessibleRole name, "*" for any node, or a role number,
  /// each optionally followed by "[n]" or "[predicate]". "PushButton[2]" picks the third push
  /// button, while "*[2]" picks the node at axis position 2.
  /// </summary>
  private IncompleteSelectDelegate
  parse_node_selector<Axis>(string role_str) where Axis : IAxisIterator, new() {
    AccessibleRole role;
    {
      foreach (string item in Enum.GetNames(typeof(AccessibleRole))) {
        if (item == role_str) {
          role = (AccessibleRole)Enum.Parse(typeof(AccessibleRole), item);
          if (token_match("[")) {
            int number;
            IncompleteSelectDelegate result;
            // parse_number_value consumes nothing when there are no digits, so predicate parsing
            // starts at the same place. A digit run too long for int is consumed but reported as
            // false, and then fails as a predicate.
            if (parse_number_value(out number)) {
              result = generate_roleindex_selector<Axis>(role, number);
            } else {
              result = generate_role_predicate_selector<Axis>(role, parse_predicate_expression());
            }
            if (!token_match("]")) {
              throw new ParserException("Closing ']' not found for predicate", input, index);
            }
            return result;
          } else {
            return generate_role_selector<Axis>(role);
          }
        }
      }
      // "*" is recognised only when no identifier precedes it.
      if (role_str.Length == 0 && token_match("*")) {
        if (token_match("[")) {
          int number;
          IncompleteSelectDelegate result;
          if (parse_number_value(out number)) {
            result = generate_predicate_selector<Axis>(generate_index_predicate((new BinaryOp_IntEquality(number))));
          } else {
            result = generate_predicate_selector<Axis>(parse_predicate_expression());
          }
          if (!token_match("]")) {
            throw new ParserException("Closing ']' not found for predicate", input, index);
          }
          return result;
        } else {
          return generate_child_selector<Axis>();
        }
      }

      // Any integer is accepted as a role number, including values with no enum name; an empty
      // identifier not followed by "*" fails here.
      int role_num;
      if (!int.TryParse(role_str, out role_num))
        throw new ParserException("Role not valid", input, index);
      role = (AccessibleRole)role_num;
    }
    if (token_match("[")) {
      int number;
      IncompleteSelectDelegate result;
      if (parse_number_value(out number)) {
        result = generate_roleindex_selector<Axis>(role, number);
      } else {
        result = generate_role_predicate_selector<Axis>(role, parse_predicate_expression());
      }
      if (!token_match("]")) {
        throw new ParserException("Closing ']' not found for predicate", input, index);
      }
      return result;
    } else {
      return generate_role_selector<Axis>(role);
    }
  }

  /// <summary>
  /// Operators of one kind chain left to right, but "|" and "&amp;" cannot be mixed at one level:
  /// "Name='a' | Name='b' &amp; Role='10'" throws, so parentheses are needed. Whitespace is allowed
  /// around operators.
  /// </summary>
  private PredicateDelegate
  parse_predicate_expression() {
    consume_whitespace();
    PredicateDelegate result = parse_predicate();
    consume_whitespace();
    if (token_match("|")) {
      consume_whitespace();
      result = generate_or_predicate(result, parse_predicate());
      consume_whitespace();
      while (token_match("|")) {
        consume_whitespace();
        result = generate_or_predicate(result, parse_predicate());
        consume_whitespace();
      }
      if (token_match("&")) {
        throw new ParserException("And (&) used after Or (|) within predicate; use parenthesis to disambiguate", input, index);
      }
    } else if (token_match("&")) {
      consume_whitespace();
      result = generate_and_predicate(result, parse_predicate());
      consume_whitespace();
      while (token_match("&")) {
        consume_whitespace();
        result = generate_and_predicate(result, parse_predicate());
        consume_whitespace();
      }
      if (token_match("|")) {
        throw new ParserException("Or (|) used after And (&) within predicate; use parenthesis to disambiguate", input, index);
      }
    }
    return result;
  }

  /// <summary>
  /// "!" negates only a parenthesised group; "!Name='x'" throws, so that test is written Name!='x'
  /// instead.
  /// </summary>
  private PredicateDelegate
  parse_predicate() {
    bool not = token_match("!");
    consume_whitespace();
    if (token_match("(")) {
      PredicateDelegate rv = parse_predicate_expression();
      if (!token_match(")")) {
        throw new ParserException("Ending ')' not found within predicate", input, index);
      }
      if (not) {
        return generate_not_predicate(rv);
      }
      return rv;
    }
    if (not) {
      throw new ParserException("Negation '!' must be followed by '('", input, index);
    }
    return parse_predicate_terminal();
  }

  /// <summary>
  /// Tries the identifier as a string attribute, then as an int attribute, then as an axis name
  /// such as "Child:/Text[Name='OK']"; the first table that matches decides the syntax.
  /// </summary>
  private PredicateDelegate
  parse_predicate_terminal() {
    string token_str = parse_string_identifier();
    consume_whitespace();
    { // Look for a string attribute predicate
      {
        foreach (KeyValuePair<string, StringPredicateGeneratorDelegate> item in string_attributes) {
          if (token_str == item.Key) {
            bool not = token_match("!");
            bool regex = false;
            // "=" builds an exact ordinal string comparison, and "~" builds a .NET regular
            // expression, where an unanchored pattern matches anywhere in the value.
            bool exact = token_match("=");
            if (!exact) {
              regex = token_match("~");
            }
            if (exact || regex) {
              consume_whitespace();
              string value = parse_string_value();
              PredicateDelegate generator;
              IBinaryOperator<string> comparator;
              if (exact) {
                comparator = new BinaryOp_StringEquality(value);
              } else {
                comparator = new BinaryOp_StringRegex(value);
              }
              try {
                generator = item.Value(comparator);
              } catch (Exception ex) {
                throw new ParserException("Invalid string value: " + ex.Message, input, index - value.Length);
              }
              // "!=" and "!~" wrap the built test in a negation, so a null attribute, which the
              // operator treats as false, counts as a match there.
              if (not) {
                return generate_not_predicate(generator);
              } else {
                return generator;
              }
            } else {
              throw new ParserException("Missing '=', '!=', '~', or '!~' in attribute predicate", input, index);
            }
          }
        }
      }
    }
    { // Look for an int attribute predicate
      {
        foreach (string item in int_attributes) {
          if (token_str == item) {
            bool not = token_match("!");
            if (token_match("=")) {
              consume_whitespace();
              string value = parse_string_value();
              // For State, "=" requires all listed flags and "!=" rejects any of them, rather than
              // negating the "=" test.
              if (token_str == "State") {
                if (not) {
                  return generate_state_not_or_predicate(value);
                } else {
                  return generate_state_and_predicate(value);
                }
              } else {
                int literal;
                PredicateDelegate generator;
                try {
                  // Role accepts a number or an AccessibleRole name; an unknown name makes
                  // Enum.Parse throw, which is rethrown as a ParserException.
                  if (!int.TryParse(value, out literal)) {
                    if (token_str == "Role") {
                      literal = (int)Enum.Parse(typeof(AccessibleRole), value);
                    }
                  }
                } catch (Exception ex) {
                  throw new ParserException("Invalid int value: " + ex.Message, input, index - value.Length);
                }
                if (token_str == "Index") {
                  generator = generate_index_predicate(new BinaryOp_IntEquality(literal));
                } else if (token_str == "HelpTopic") {
                  generator = generate_helptopic_predicate(new BinaryOp_NullableIntEquality(literal));
                } else if (token_str == "Role") {
                  generator = generate_role_predicate(new BinaryOp_RoleEquality((AccessibleRole)literal));
                } else {
                  throw new Exception("Internal parser error");
                }
                if (not) {
                  return generate_not_predicate(generator);
                } else {
                  return generator;
                }
              }
            } else {
              throw new ParserException("Missing '=', or '!=' in attribute predicate", input, index);
            }
          }
        }
      }
    }
    { // Look for an axis predicate
      {
        // An axis predicate runs a full sub-path from the candidate, and the path must begin with
        // "/" after the colon.
        foreach (string item in Enum.GetNames(typeof(axes))) {
          if (token_str == item) {
            if (!token_match(":")) {
              throw new ParserException("Missing ':' in axis predicate", input, index);
            }
            consume_whitespace();
            switch ((axes)Enum.Parse(typeof(axes), item)) {
              case axes.Child:
                return generate_selector_predicate(parse_path<ChildAxisIterator>());
              case axes.Down:
                return generate_selector_predicate(parse_path<DownAxisIterator>());
              case axes.Left:
                return generate_selector_predicate(parse_path<LeftAxisIterator>());
              case axes.LogicalChild:
                return generate_selector_predicate(parse_path<LogicalChildAxisIterator>());
              case axes.LogicalNext:
                return generate_selector_predicate(parse_path<LogicalNextAxisIterator>());
              case axes.LogicalPrev:
                return generate_selector_predicate(parse_path<LogicalPrevAxisIterator>());
              case axes.SiblingNext:
                return generate_selector_predicate(parse_path<SiblingNextAxisIterator>());
              case axes.Parent:
                return generate_selector_predicate(parse_path<ParentAxisIterator>());
              case axes.SiblingPrev:
                return generate_selector_predicate(parse_path<SiblingPrevAxisIterator>());
              case axes.Right:
                return generate_selector_predicate(parse_path<RightAxisIterator>());
              case axes.Up:
                return generate_selector_predicate(parse_path<UpAxisIterator>());
            }
          }
        }
      }
    }
    throw new ParserException("Predicate does not start with an attribute or axis", input, index);
  }

  private string
  parse_string_value() {
    if (!token_match("'")) {
      throw new ParserException("String does not start with '''", input, index);
    }
    StringBuilder rv = new StringBuilder();
    for (; index < input.Length; ++index) {
      if (input[index] == '\\') {
        ++index;
        if (index >= input.Length) {
          throw new ParserException("Unterminated string constant", input, index);
        }
        switch (input[index]) {
          case 'n': rv.Append('\n'); break;
          case 'r': rv.Append('\r'); break;
          case 't': rv.Append('\t'); break;
          case 'u':
            try {
              rv.Append((char)Convert.ToInt32(input.Substring(index + 1, 4), 16));
            } catch (Exception) {
              throw new ParserException("Invalid unicode escape sequence in string constant", input, index);
            }
            // Skips the four hex digits; the loop's own increment then moves past the last one.
            index += 4;
            break;
          default: rv.Append(input[index]); break;
        }
      } else if (input[index] == '\'') {
        break;
      } else {
        rv.Append(input[index]);
      }
    }
    // Steps over the closing quote.
    ++index;
    return rv.ToString();
  }

  /// <summary>
  /// Skips a "#...#" comment; a backslash escapes the next character so that "\#" does not end it.
  /// </summary>
  private void
  consume_comment_string() {
    for (; index < input.Length; ++index) {
      if (input[index] == '\\') {
        ++index;
        if (index >= input.Length) {
          throw new ParserException("Unterminated comment", input, index);
        }
      } else if (input[index] == '#') {
        break;
      }
    }
    ++index;
  }

  private void
  consume_whitespace() {
    for (; index < input.Length; ++index) {
      if (!Char.IsWhiteSpace(input, index)) {
        break;
      }
    }
  }

  /// <summary>
  /// Reads only unsigned digits; the cursor stays past them even when the conversion fails.
  /// </summary>
  private bool
  parse_number_value(out int val) {
    StringBuilder rv = new StringBuilder();
    while (index < input.Length) {
      if (!Char.IsDigit(input, index)) {
        break;
      }
      rv.Append(input[index]);
      ++index;
    }
    return int.TryParse(rv.ToString(), out val);
  }

  /// <summary>
  /// Reads letters and digits only and may return an empty string, which callers use to detect "*"
  /// or a missing name.
  /// </summary>
  private string
  parse_string_identifier() {
    StringBuilder rv = new StringBuilder();
    while (index < input.Length) {
      if (!Char.IsLetterOrDigit(input, index)) {
        break;
      }
      rv.Append(input[index]);
      ++index;
    }
    return rv.ToString();
  }

  /// <summary>
  /// Supplies the text for ScrapeText predicates; it is read when those predicates run, not when
  /// the path is parsed.
  /// </summary>
  public StringAttributeDelegate ScrapeText {
    set { ScrapeText_ = value; }
    get { return ScrapeText_; }
  }
  private StringAttributeDelegate ScrapeText_;
  private delegate PredicateDelegate StringPredicateGeneratorDelegate(IBinaryOperator<string> op);
  /// <summary>
  /// Axis names as they are written before ":" in paths and predicates, matched by exact name.
  /// </summary>
  private enum axes {
    Child,
    Parent,
    LogicalChild,
    Up,
    Down,
    Left,
    Right,
    LogicalNext,
    LogicalPrev,
    SiblingPrev,
    SiblingNext
  }
  /// <summary>
  /// One pending level of a "//" search: the iterator to continue and the nodes between the search
  /// start and that level.
  /// </summary>
  private struct descendant_context<Axis> where Axis : IAxisIterator, new() {
    public Axis axis_state;
    public List<IAccessibleObject> trace;
  }
  /// <summary>
  /// Callers call Reset, then Next before reading Current; Index counts yielded positions from 0,
  /// and Current may be one reused context that changes on each Next.
  /// </summary>
  private interface IAxisIterator {
    void Reset(ParserContext start);
    bool Next();
    ParserContext Current { get; }
    int Index { get; }
  }
  private class SelfAxisIterator : IAxisIterator {
    private ParserContext current;
    private int index;
    public int Index {
      get { return index; }
    }
    public void Reset(ParserContext parent) {
      current = parent;
      index = -1;
    }

    /// <summary>
    /// Starting from -1, the first call moves index to 0 and returns true, and every later call
    /// returns false.
    /// </summary>
    public bool Next() {
      if (index == 0) {
        return false;
      }
      return ++index != -2;
    }

    public ParserContext Current {
      get { return current; }
    }
  }
  /// <summary>
  /// Yields each child in order. The children list is taken once at Reset, and one ParserContext is
  /// reused across calls, so code that keeps a position must clone it.
  /// </summary>
  private class ChildAxisIterator : IAxisIterator {
    private ParserContext Parent;
    private int index;
    private List<IAccessibleObject> Children;
    private ParserContext current;

    public int Index {
      get { return index; }
    }

    public void Reset(ParserContext parent) {
      Parent = parent;
      index = -1;
      Children = Parent.TreePosition.Current.Children;
      current = new ParserContext(null, Parent.SavedNodes, Parent.Stop);
    }

    public bool Next() {
      ++index;
      // Clearing the position makes Current build a new tree context for the new child, with
      // parent and child index already filled in.
      current.TreePosition = null;
      return index < Children.Count;
    }

    public ParserContext Current {
      get {
        if (current.TreePosition == null) {
          current.TreePosition = new ParserTreeContext(Children[index], Parent.TreePosition.Current, index);
        }
        return current;
      }
    }
  }
  /// <summary>
  /// Yields at most one node, the parent. It moves the very context passed to Reset, so the
  /// caller's TreePosition changes as well, and it reuses the cached parent when one is known.
  /// </summary>
  private class ParentAxisIterator : IAxisIterator {
    private ParserContext current;
    private int index;

    public int Index {
      get { return index; }
    }

    public void Reset(ParserContext start) {
      current = start;
      index = -1;
    }
    public bool Next() {
      if (index == 0) {
        return false;
      }
      ++index;

      IAccessibleObject next;
      if (current.TreePosition.HasParentInfo) {
        next = current.TreePosition.Parent;
      } else {
        next = current.TreePosition.Current.NavigateParent();
      }
      if (next == null) {
        return false;
      }
      current.TreePosition = new ParserTreeContext(next);
      return true;
    }

    public ParserContext Current {
      get {
        return current;
      }
    }
  }
  /// <summary>
  /// Unlike the single-step axes, this yields a sequence: the first child, then each NavigateNext
  /// from it until navigation returns null.
  /// </summary>
  private class LogicalChildAxisIterator : IAxisIterator {
    private ParserContext current;
    private int index;

    public int Index {
      get { return index; }
    }

    public void Reset(ParserContext parent) {
      current = parent;
      index = -1;
    }
    public bool Next() {
      ++index;
      IAccessibleObject next;
      if (index == 0) {
        next = current.TreePosition.Current.NavigateChild(0);
        if (next == null) {
          return false;
        }
        current.TreePosition = new ParserTreeContext(next);
      } else {
        next = current.TreePosition.Current.NavigateNext();
        if (next == null) {
          return false;
        }
        current.TreePosition = new ParserTreeContext(next);
      }
      return true;
    }
    public ParserContext Current {
      get {
        return current;
      }
    }
  }
  /// <summary>
  /// UpAxisIterator and the Down, Left, Right, LogicalNext and LogicalPrev iterators below follow
  /// one pattern: at most one node, reached by one navigation call, written into the context given
  /// to Reset.
  /// </summary>
  private class UpAxisIterator : IAxisIterator {
    private ParserContext current;
    private int index;

    public int Index {
      get { return index; }
    }

    public void Reset(ParserContext parent) {
      current = parent;
      index = -1;
    }
    public bool Next() {
      if (index == 0) {
        return false;
      }
      ++index;
      IAccessibleObject next = current.TreePosition.Current.NavigateUp();
      if (next == null) {
        return false;
      }
      current.TreePosition = new ParserTreeContext(next);
      return true;
    }
    public ParserContext Current {
      get {
        return current;
      }
    }
  }
  private class DownAxisIterator : IAxisIterator {
    private ParserContext current;
    private int index;

    public int Index {
      get { return index; }
    }

    public void Reset(ParserContext parent) {
      current = parent;
      index = -1;
    }
    public bool Next() {
      if (index == 0) {
        return false;
      }
      ++index;
      IAccessibleObject next = current.TreePosition.Current.NavigateDown();
      if (next == null) {
        return false;
      }
      current.TreePosition = new ParserTreeContext(next);
      return true;
    }
    public ParserContext Current {
      get {
        return current;
      }
    }
  }
  private class LeftAxisIterator : IAxisIterator {
    private ParserContext current;
    private int index;

    public int Index {
      get { return index; }
    }

    public void Reset(ParserContext parent) {
      current = parent;
      index = -1;
    }
    public bool Next() {
      if (index == 0) {
        return false;
      }
      ++index;
      IAccessibleObject next = current.TreePosition.Current.NavigateLeft();
      if (next == null) {
        return false;
      }
      current.TreePosition = new ParserTreeContext(next);
      return true;
    }
    public ParserContext Current {
      get {
        return current;
      }
    }
  }
  private class RightAxisIterator : IAxisIterator {
    private ParserContext current;
    private int index;

    public int Index {
      get { return index; }
    }

    public void Reset(ParserContext parent) {
      current = parent;
      index = -1;
    }
    public bool Next() {
      if (index == 0) {
        return false;
      }
      ++index;
      IAccessibleObject next = current.TreePosition.Current.NavigateRight();
      if (next == null) {
        return false;
      }
      current.TreePosition = new ParserTreeContext(next);
      return true;
    }
    public ParserContext Current {
      get {
        return current;
      }
    }
  }
  private class LogicalNextAxisIterator : IAxisIterator {
    private ParserContext current;
    private int index;

    public int Index {
      get { return index; }
    }

    public void Reset(ParserContext parent) {
      current = parent;
      index = -1;
    }
    public bool Next() {
      if (index == 0) {
        return false;
      }
      ++index;
      IAccessibleObject next = current.TreePosition.Current.NavigateNext();
      if (next == null) {
        return false;
      }
      current.TreePosition = new ParserTreeContext(next);
      return true;
    }
    public ParserContext Current {
      get {
        return current;
      }
    }
  }
  private class LogicalPrevAxisIterator : IAxisIterator {
    private ParserContext current;
    private int index;

    public int Index {
      get { return index; }
    }

    public void Reset(ParserContext parent) {
      current = parent;
      index = -1;
    }
    public bool Next() {
      if (index == 0) {
        return false;
      }
      ++index;
      IAccessibleObject next = current.TreePosition.Current.NavigatePrevious();
      if (next == null) {
        return false;
      }
      current.TreePosition = new ParserTreeContext(next);
      return true;
    }
    public ParserContext Current {
      get {
        return current;
      }
    }
  }
  /// <summary>
  /// Moves one place right among the parent's children by updating ChildIndex and Current in the
  /// shared tree context; with ChildIndex 2 of 5 children it lands on 3, and on the last child it
  /// returns false.
  /// </summary>
  private class SiblingNextAxisIterator : IAxisIterator {
    private ParserContext current;
    private int index;

    public int Index {
      get { return index; }
    }

    public void Reset(ParserContext parent) {
      current = parent;
      index = -1;
    }
    public bool Next() {
      if (index == 0) {
        return false;
      }
      ++index;
      // Reading Parent may trigger the lazy lookup, which fails when the node cannot be placed
      // uniquely among its siblings.
      if (current.TreePosition.Parent == null) {
        return false;
      }
      if (current.TreePosition.ChildIndex >= current.TreePosition.Parent.ChildCount - 1) {
        return false;
      }
      IAccessibleObject next = current.TreePosition.Parent.Children[++current.TreePosition.ChildIndex];
      current.TreePosition.Current = next;
      return true;
    }
    public ParserContext Current {
      get {
        return current;
      }
    }
  }
  /// <summary>
  /// Mirror of SiblingNextAxisIterator; a node at ChildIndex 0 has no previous sibling.
  /// </summary>
  private class SiblingPrevAxisIterator : IAxisIterator {
    private ParserContext current;
    private int index;

    public int Index {
      get { return index; }
    }

    public void Reset(ParserContext parent) {
      current = parent;
      index = -1;
    }
    public bool Next() {
      if (index == 0) {
        return false;
      }
      ++index;
      if (current.TreePosition.Parent == null) {
        return false;
      }
      if (current.TreePosition.ChildIndex <= 0) {
        return false;
      }
      IAccessibleObject next = current.TreePosition.Parent.Children[--current.TreePosition.ChildIndex];
      current.TreePosition.Current = next;
      return true;
    }
    public ParserContext Current {
      get {
        return current;
      }
    }
  }
  /// <summary>
  /// arg1 is the literal from the path, and Evaluate compares a node's attribute value against it.
  /// </summary>
  private interface IBinaryOperator<Type> {
    Type arg1 { get; }
    bool Evaluate(Type arg2);
  }
  /// <summary>
  /// Ordinal, case-sensitive equality; a null attribute never matches.
  /// </summary>
  private class BinaryOp_StringEquality : IBinaryOperator<string> {
    private string arg1_;
    public BinaryOp_StringEquality(string narg1) {
      arg1_ = narg1;
    }
    public string arg1 {
      get { return arg1_; }
    }
    public bool Evaluate(string arg2) {
      if (arg2 == null) {
        return false;
      }
      return (String.CompareOrdinal(arg1, arg2) == 0);
    }
  }
  private class BinaryOp_StringRegex : IBinaryOperator<string> {
    private System.Text.RegularExpressions.Regex arg1_;
    public BinaryOp_StringRegex(string narg1) {
      // The pattern is compiled when the path is parsed, so an invalid pattern makes the Regex
      // constructor throw an ArgumentException at that point.
      arg1_ = new System.Text.RegularExpressions.Regex(narg1, System.Text.RegularExpressions.RegexOptions.Compiled);
    }
    public string arg1 {
        get { return arg1_.ToString(); }
    }
    public bool Evaluate(string arg2) {
      if (arg2 == null) {
        return false;
      }
      return arg1_.IsMatch(arg2);
    }
  }
  private class BinaryOp_IntEquality : IBinaryOperator<int> {
    private int arg1_;
    public BinaryOp_IntEquality(int narg1) {
      arg1_ = narg1;
    }
    public int arg1 {
      get { return arg1_; }
    }
    public bool Evaluate(int arg2) {
      return (arg1_ == arg2);
    }
  }
  private class BinaryOp_NullableIntEquality : IBinaryOperator<int?> {
    private int arg1_;
    public BinaryOp_NullableIntEquality(int narg1) {
      arg1_ = narg1;
    }
    public int? arg1 {
        get { return arg1_; }
    }
    /// <summary>
    /// A node without a value for this attribute never matches.
    /// </summary>
    public bool Evaluate(int? arg2) {
      if (!arg2.HasValue) {
        return false;
      }
      return (arg1_ == arg2.Value);
    }
  }
  private class BinaryOp_RoleEquality : IBinaryOperator<AccessibleRole> {
    private AccessibleRole arg1_;
    public BinaryOp_RoleEquality(AccessibleRole narg1) {
      arg1_ = narg1;
    }
    public AccessibleRole arg1 {
      get { return arg1_; }
    }
    public bool Evaluate(AccessibleRole arg2) {
      return (arg1_ == arg2);
    }
  }
}
}
