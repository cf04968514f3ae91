/*
 * Keyboard hook scoped to the application. It installs by registering itself with an app hook,
 * either the one passed in or the one CreateAppHook falls back to, and it uninstalls by removing
 * itself from that hook. Its scope is not Global, so it never gets a separate hook thread.
 */
using System;
using System.Drawing;

namespace LorveNor.UI.Input
{
	[
	ToolboxBitmap(typeof(LorveNor.UI.Input.MtKeyboardAppHook), "Art.KeyboardHook.bmp")
	]
	public class MtKeyboardAppHook : LorveNor.UI.Input.MtKeyboardBaseHook
	{
		public MtKeyboardAppHook()
      : this(null)
		{
		}

		public MtKeyboardAppHook(LorveNor.UI.Input.MtAppHook appHook)
		{
			this.CreateAppHook(appHook);
		}

		protected override void InstallDerived()
		{
			this.InstallAppHook();
		}

		public override LorveNor.UI.Input.MtHookScopes Scope
		{
			get
			{
				return LorveNor.UI.Input.MtHookScopes.App;
			}
		}

		public override LorveNor.UI.Input.MtHookTypes Type
		{
			get
			{
				return LorveNor.UI.Input.MtHookTypes.KeyboardApp;
			}
		}

		protected override void UninstallDerived()
		{
			this.UninstallAppHook();
		}
	}
}
