using System;

namespace LorveNor.UI.Input
{
	/// <summary>
	/// Hook scopes: where the input a hook monitors comes from.
	/// </summary>
	[Flags()]
	public enum MtHookScopes
	{
		/// <summary>
		/// None.
		/// </summary>
		None = 0,

		/// <summary>
		/// Any window of this application.
		/// </summary>
		App = 1 << 0,

		/// <summary>
		/// One form of this application.
		/// </summary>
		Form = 1 << 1,

		/// <summary>
		/// One control of this application.
		/// </summary>
		Control = 1 << 2,

		/// <summary>
		/// The whole desktop.
		/// </summary>
		Global = 1 << 3,
	}

	/// <summary>
	/// Hook types.
	/// </summary>
	public enum MtHookTypes
	{
		/// <summary>
		/// The application hook that feeds the others.
		/// </summary>
		App,

		/// <summary>
		/// Keyboard, application.
		/// </summary>
		KeyboardApp,

		/// <summary>
		/// Keyboard, form.
		/// </summary>
		KeyboardForm,

		/// <summary>
		/// Keyboard, control.
		/// </summary>
		KeyboardControl,

		/// <summary>
		/// Mouse, application.
		/// </summary>
		MouseApp,

		/// <summary>
		/// Mouse, form.
		/// </summary>
		MouseForm,

		/// <summary>
		/// Mouse, control.
		/// </summary>
		MouseControl,

		/// <summary>
		/// Mouse, global.
		/// </summary>
		MouseGlobal,
	}
}
