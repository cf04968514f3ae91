/*
 * Wraps an IAccessibleObject so a script can find a user-interface element by window handle or
 * screen point, walk to related elements, read its properties, set its value, select it and run
 * its default action. Each navigation call wraps the element it reaches in a fresh instance, or
 * returns null when there is none, so callers chain calls and check each result for null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RenneVo.AccessibleObject;
using RenneVo.Core;

namespace RenneVo.Scripting.Actions
{
	/// <summary>
	/// Represents an accessible object instance that can be interacted with in an action
	/// </summary>
	public class AccessibleObjectInfo
	{
		/// <summary>
		/// Set once by the constructor; every property and method forwards to it, and the wrapper
		/// holds no state of its own.
		/// </summary>
		private readonly IAccessibleObject _acc;

		public static AccessibleObjectInfo Create(IntPtr handle)
		{
			IAccessibleObject aco = new GenericAccessibleObjectFactory().AccessibleObjectFromWindow(handle);
			// A new factory is built on every call; when it finds nothing for the handle, null is
			// returned rather than an empty wrapper.
			if (aco == null) return null;
			return new AccessibleObjectInfo(aco);
		}


		public static AccessibleObjectInfo Create(Point screenPoint)
		{
			IAccessibleObject aco = new GenericAccessibleObjectFactory().AccessibleObjectFromPoint(screenPoint);
			// Same null rule as the handle overload: no object at the screen point gives null.
			if (aco == null) return null;
			return new AccessibleObjectInfo(aco);
		}

		internal AccessibleObjectInfo(IAccessibleObject acc)
		{
			_acc = acc;
		}

		/// <summary>
		/// Navigates to the parent
		/// </summary>
		/// <returns>Parent accessible object (or null)</returns>
		public AccessibleObjectInfo NavigateUp()
		{
			IAccessibleObject aco = _acc.NavigateUp();
			if (aco == null) return null;

			return new AccessibleObjectInfo(aco);
		}

		/// <summary>
		/// Each Navigate method gives a new wrapper per call, so two calls that reach the same
		/// element return two distinct instances.
		/// </summary>
		public AccessibleObjectInfo NavigateDown()
		{
			IAccessibleObject aco = _acc.NavigateDown();
			if (aco == null) return null;
			return new AccessibleObjectInfo(aco);
		}

		public AccessibleObjectInfo NavigateLeft()
		{
			IAccessibleObject aco = _acc.NavigateLeft();
			if (aco == null) return null;
			return new AccessibleObjectInfo(aco);
		}

		public AccessibleObjectInfo NavigateRight()
		{
			IAccessibleObject aco = _acc.NavigateRight();
			if (aco == null) return null;
			return new AccessibleObjectInfo(aco);
		}

		public AccessibleObjectInfo NavigatePrevious()
		{
			IAccessibleObject aco = _acc.NavigatePrevious();
			if (aco == null) return null;
			return new AccessibleObjectInfo(aco);
		}

		public AccessibleObjectInfo NavigateNext()
		{
			IAccessibleObject aco = _acc.NavigateNext();
			if (aco == null) return null;
			return new AccessibleObjectInfo(aco);
		}

		public AccessibleObjectInfo NavigateParent()
		{
			IAccessibleObject aco = _acc.NavigateParent();
			if (aco == null) return null;
			return new AccessibleObjectInfo(aco);
		}

		public AccessibleObjectInfo NavigateFocused()
		{
			IAccessibleObject aco = _acc.NavigateFocused();
			if (aco == null) return null;
			return new AccessibleObjectInfo(aco);
		}

		public AccessibleObjectInfo NavigateChild(int index)
		{	
			// The index is passed on unchecked; its valid range is decided by the wrapped object.
			IAccessibleObject aco = _acc.NavigateChild(index);
			if (aco == null) return null;
			return new AccessibleObjectInfo(aco);
		}

		/// <summary>
		/// Number of children
		/// </summary>
		public int ChildCount
		{
			get { return _acc.ChildCount; }
		}

		public WindowInfo Window
		{
			get
			{
				IntPtr handle = _acc.Window;
				// A zero handle maps to null, so callers test for null instead of comparing
				// handles.
				if (handle == IntPtr.Zero) return null;
				return new WindowInfo(new Win32Window(handle));
			}
		}

		public string DefaultAction
		{
			get { return _acc.accDefaultAction; }
		}

		public string Description
		{
			get { return _acc.accDescription; }
		}

		public string Name
		{
			get { return _acc.accName; }
		}

		public Rectangle Location
		{
			get
			{
				Rectangle? rect = _acc.accLocation;
				// A missing location becomes Rectangle.Empty, which callers can't tell apart from
				// a real zero-sized rectangle at the origin.
				if (!rect.HasValue) return Rectangle.Empty;
				return rect.GetValueOrDefault();
			}
		}

		public AccessibleRole Role
		{
			get { return _acc.accRole; }
		}

		public AccessibleStates State
		{
			get { return _acc.accState; }
		}

		public string Value
		{
			get { return _acc.accValue; }
			// Writes straight through to the wrapped object; nothing is cached here.
			set { _acc.accValue = value; }
		}

		public void Select(AccessibleSelection selection)
		{
			_acc.accSelect(selection);
		}

		public void DoDefaultAction()
		{
			_acc.accExecuteDefaultAction();
		}
	}
}
