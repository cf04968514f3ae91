/*
 * Models a magic button override, which ties a RegWin key to an action key and decides when that
 * action runs, together with the three override types the editor offers for that choice. Each
 * OverrideType writes its meaning into the override's AutoRun and AutoRunSnippet, and
 * CreateFromOverride reads those two fields back into a type, so a choice round-trips.
 * MagicButtonOverride stores only string keys and resolves them through
 * CommanderServiceManager.Current on every call.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using RenneVo.ButtonLib;
using RenneVo.Core.Properties;

namespace RenneVo.Core
{
	public abstract class OverrideType
	{
		public abstract string Caption { get; }
		public abstract void SetOverride(MagicButtonOverride ov);

		public override string ToString()
		{
			return Caption;
		}

		/// <summary>
		/// Decision order: when AutoRun is false, the result is the one-click button regardless of
		/// any snippet. AutoRun true with no snippet gives auto-run always. Anything else gives a
		/// per-snippet type carrying that snippet key.
		/// </summary>
		public static OverrideType CreateFromOverride(MagicButtonOverride mbo)
		{
			if (!mbo.AutoRun)
				return new OverrideTypeShowActionButton();
			
			if (mbo.AutoRunSnippet == null)
				return new OverrideTypeAutoRunAlways();

			return new OverrideTypeAutoRunEachSnippet(mbo.AutoRunSnippet);
		}
	}
	

	public class OverrideTypeShowActionButton : OverrideType
	{
		public override string Caption
		{
			get {
				return "Action Button One-Click";
			}
		}

		public override void SetOverride(MagicButtonOverride ov)
		{
			ov.AutoRun = false;
			ov.AutoRunSnippet = null;
		}

		public override bool Equals(object obj)
		{
			// Equality is decided by type alone, so any two instances compare equal.
			return obj is OverrideTypeShowActionButton;
		}
	}

	public class OverrideTypeAutoRunAlways : OverrideType
	{
		public override string Caption
		{
			get {
				return "Auto-Run Always";
			}
		}

		public override void SetOverride(MagicButtonOverride ov)
		{
			ov.AutoRun = true;
			ov.AutoRunSnippet = null;
		}

		public override bool Equals(object obj)
		{
			return obj is OverrideTypeAutoRunAlways;
		}
	}

	public class OverrideTypeAutoRunEachSnippet : OverrideType
	{
		public OverrideTypeAutoRunEachSnippet()
		{}

		public OverrideTypeAutoRunEachSnippet(string snippetKey)
		{
			SnippetKey = snippetKey;
		}

		public override string Caption
		{
			get {
				// The caption shows the raw snippet key. With the parameterless constructor,
				// SnippetKey stays null.
				return "Auto-Run Once Per Snippet : " + SnippetKey;
			}
		}

		public override void SetOverride(MagicButtonOverride ov)
		{
			ov.AutoRun = true;
			ov.AutoRunSnippet = SnippetKey;
		}

		public string SnippetKey { get; set; }

		public override bool Equals(object obj)
		{
			// Two per-snippet types are equal only when their snippet keys are equal strings.
			return obj is OverrideTypeAutoRunEachSnippet && ((OverrideTypeAutoRunEachSnippet)obj).SnippetKey == SnippetKey;
		}
	}


	public class MagicButtonOverride: ICloneable
	{
		public MagicButtonOverride()
		{
		}

		public MagicButtonOverride(string regWinKey, string actionKey)
		{
			RegWinKey = regWinKey;
			ActionKey = actionKey;
		}

		public string ActionKey { get; set; }
		public string RegWinKey { get; set; }

		public bool AutoRun { get; set; }

		public string AutoRunSnippet { get; set; }

		public RegWin GetRegWin()
		{
			return CommanderServiceManager.Current.GetRegWinByKey(RegWinKey);
		}

		public Action GetAction()
		{
			if (ActionKey == null) return null;
			return CommanderServiceManager.Current.ActionManager.GetAction(ActionKey);
		}

		/// <summary>
		/// Reads the legacy XML element named Behavior. The getter returns null, so the element is
		/// not written back. The setter copies its ActionKey into this override.
		/// </summary>
		[XmlElement(ElementName = "Behavior")]
		public MagicButtonBehaviorActionAlert Behavior_Deprecated
		{
			get { return null; }
			set {
				if (value != null)
					ActionKey = value.ActionKey;
			}
		}

		public string GetButtonToolTip()
		{
			var action = this.GetAction();
			if (action == null) return AssetManager.Current.ProductSuiteCmdShortName;
			return AssetManager.Current.ProductSuiteCmdShortName + " : " + action.Caption;
		}

		public string GetButtonToolTip(ActionAlert alert)
		{
			return AssetManager.Current.ProductSuiteCmdShortName + " : " + alert.Caption;
		}

		/// <summary>
		/// True when any current action alert for the given RegWins uses this override's action
		/// key.
		/// </summary>
		public bool OverrideConditionsInEffect(RegWin[] regWins)
		{
			foreach (var alert in CommanderServiceManager.Current.GetActionAlerts(regWins))
			{
				if (alert.Action.Key == ActionKey)
					return true;
			}
			return false;
		}


		/// <summary>
		/// Takes the image set from the RegWin's preferred button setting for the current anchor
		/// info. It uses the action's icon, or a default bitmap when the action key is unset or
		/// does not resolve.
		/// </summary>
		public MagicButtonImageSet GetImages(RegWin rw)
		{
			var loc = rw.GetPreferredMagicButtonSetting(CommanderOptions.Current.GetAnchorInfo());
			var action = this.GetAction();
			Bitmap bmp;
			if (action == null) bmp = Resources.Action16;
			else
				bmp = action.GetIcon().ToBitmap();

			return loc.GetImageSet(bmp);
		}

		public MagicButtonImageSet GetImages(ActionAlert alert)
		{
			var loc = alert.GetAssociatedRegWin().GetPreferredMagicButtonSetting(CommanderOptions.Current.GetAnchorInfo());
			Bitmap bmp;
			if (alert.Action == null) bmp = Resources.Action16;
			else
				bmp = alert.Image;

			return loc.GetImageSet(bmp);
		}

		/// <summary>
		/// Valid means a RegWinKey that resolves to a RegWin and an action key that resolves to an
		/// action. AutoRun settings are not checked.
		/// </summary>
		public bool IsValid()
		{
			if (RegWinKey == null) return false;
			if (GetRegWin() == null) return false;
			if (GetAction() == null) return false;
			return true;
		}

		public object Clone()
		{
			// Shallow copy. The members are strings and a bool, so the copy holds no mutable
			// shared state.
			return this.MemberwiseClone();
		}
	}

	public class MagicButtonBehaviorActionAlert
	{
		public string ActionKey { get; set; }
	}
}
