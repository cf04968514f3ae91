/*
 * Conditions an action can wait on, each able to test itself against an ActionContext and describe
 * itself with a caption. One subclass wraps a delegate. Another checks that given RegWins are all
 * present and others all absent. The rest read a snippet, either comparing its extracted text with
 * a value or regex, or checking one accessibility state of its screen link. Every TestCondition
 * call reads live state again, so results can change between calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RenneVo.Scripting.Connectors;

namespace RenneVo.Scripting.Actions
{
    internal abstract class ActionState
    {
        /// <summary>
        /// Free-form data attached to a state; only the custom state sets it.
        /// </summary>
        public object Tag;

        public abstract bool TestCondition(ActionContext context);

        public abstract string GetCaption();
    }

	internal class ActionStateCustom : ActionState
	{
		private readonly TestCondition _condition;
		private readonly string _caption;

		public ActionStateCustom(TestCondition condition, string caption, object tag)
		{
			_condition = condition;
			_caption = caption;
			Tag = tag;
		}

	    public override bool TestCondition(ActionContext context)
		{
            // Passes the result of the supplied delegate straight through, so its exceptions reach
            // the caller.
            return _condition.Invoke(context);
		}

		public override string GetCaption()
		{
			return _caption;
		}
	}

    internal class RegWinState : ActionState
    {
        private readonly RegWinInfo[] _founds;
        private readonly RegWinInfo[] _notFounds;

        public RegWinState(RegWinInfo[] founds)
            : this(founds, new RegWinInfo[] { })
        {
        }

        public RegWinState(RegWinInfo found)
            : this(new RegWinInfo[] { found })
        {
        }

        public RegWinState(RegWinInfo[] founds, RegWinInfo[] notFounds)
        {
            // Null arrays become empty ones, so the loops below never see null.
            _founds = founds == null ? new RegWinInfo[] { } : founds;
            _notFounds = notFounds == null ? new RegWinInfo[] { } : notFounds;
        }

        public RegWinInfo[] Founds
        {
            get { return _founds; }
        }

        public RegWinInfo[] NotFounds
        {
            get { return _notFounds; }
        }

        /// <summary>
        /// Returns false at the first found RegWin that is unavailable or the first not-found
        /// RegWin that is available. With both arrays empty it returns true.
        /// </summary>
        public override bool TestCondition(ActionContext context)
        {
            foreach (RegWinInfo found in _founds) 
            {
                if (!found.IsAvailable) { return false; }
            }
            foreach (RegWinInfo notFound in _notFounds)
            {
                if (notFound.IsAvailable) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Founds are listed by ID and not-founds with a leading minus. For example, founds A and B
        /// with not-found C give "RegWins A,B,-C", while one RegWin gives "RegWin A".
        /// </summary>
        public override string GetCaption()
        {
            List<string> regwinids = new List<string>();
            foreach (RegWinInfo found in _founds)
            {
                regwinids.Add(found.ID);
            }
            foreach (RegWinInfo notFound in _notFounds)
            {
                regwinids.Add("-" + notFound.ID);
            }
            string regwins = ArrayToDelimitedString(regwinids.ToArray(), ",");
            return string.Format("RegWin{0} {1}", regwinids.Count > 1 ? "s" : "", regwins);
        }

        public static string ArrayToDelimitedString(string[] array, string delimiter)
        {
            string result = "";
            // Appends the delimiter after each item, then cuts off the final one; an empty array
            // gives "".
            foreach (string str in array) { result += str + delimiter; }
            if (result != string.Empty) { result = result.Substring(0, result.Length - delimiter.Length); }
            return result;
        }

        public string[] DelimitedStringToArray(string s, string delimiter)
        {
            if (s == null || s == string.Empty) { return new string[] { }; }
            // Empty entries are dropped before trimming, so a whitespace-only entry such as the
            // middle of "a, ,b" remains as an empty string.
            string[] result = s.Split(new string[] { delimiter }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < result.Length; i++) { result[i] = result[i].Trim(); }
            return result;
        }

    }

    class SnippetValueEqualsState : ActionState
    {
        private readonly SnippetInfo _snippetInfo;
        private readonly string _value;
        public SnippetValueEqualsState(SnippetInfo snippetInfo, string value)
        {
            this._snippetInfo = snippetInfo;
            this._value = value; 
        }

        public override bool TestCondition(ActionContext context)
        {
            // Compares the extracted text exactly and case-sensitively, using string equality.
            return _snippetInfo.Extract() == _value;
        }

        public override string GetCaption()
        {
            return "Snippet value equals \"" + _value + "\"";
        }
    }

    class SnippetValueRegexState : ActionState
    {
        private readonly SnippetInfo _snippetInfo;
        private readonly string _pattern;
        public SnippetValueRegexState(SnippetInfo snippetInfo, string pattern)
        {
            this._snippetInfo = snippetInfo;
            this._pattern = pattern;
        }
        public override bool TestCondition(ActionContext context)
        {
            // Extracts the text and applies the pattern again on each call. Without anchors, a
            // match anywhere in the text counts.
            return System.Text.RegularExpressions.Regex.IsMatch(_snippetInfo.Extract(), _pattern);
        }
        public override string GetCaption()
        {
            return "Snippet value matches regex: " + _pattern;
        }
    }

    class SnippetValueNotEqualsState : SnippetValueEqualsState
    {
        public SnippetValueNotEqualsState(SnippetInfo snippetInfo, string value)
            : base(snippetInfo, value) { }

        public override bool TestCondition(ActionContext context)
        {
            // Negates the equality test, so the extraction and its failures are the same as in the
            // base class.
            return !base.TestCondition(context);
        }

        public override string GetCaption()
        {
            // Reuses the base caption and inserts the negation into its wording.
            return base.GetCaption().Replace("equals", "not equals");
        }

    }

    class SnippetConditionState : ActionState
    {
        private readonly SnippetInfo _snippetInfo;
        private readonly AccessibleStates _property;
        private readonly bool _propertyValue;
        public SnippetConditionState(SnippetInfo snippetInfo, AccessibleStates property, bool propertyValue)
        {
            this._snippetInfo = snippetInfo;
            this._property = property;
            this._propertyValue = propertyValue;
        }
        public override bool TestCondition(ActionContext context)
        {
            // True when the state read from the screen link matches the expected flag. For
            // example, Checked with false passes only while the control is unchecked.
            return this.SnippetCondition(this._snippetInfo, this._property) == this._propertyValue;
        }
        public override string GetCaption()
        {
            return String.Format("Snippet condition: snippet={0}, property={1}, value={2}", this._snippetInfo.ID, this._property, this._propertyValue);
        }

        /// <summary>
        /// Gets a new screen link on each call. The Unavailable and Invisible states are the
        /// inverse of the link's IsAvailable and IsVisible.
        /// </summary>
        public bool SnippetCondition(SnippetInfo snippetInfo, AccessibleStates property)
        {
            ScreenLink sl = snippetInfo.GetScreenLink();
            switch (property)
            {
                case AccessibleStates.Checked:
                    return sl.IsChecked;
                case AccessibleStates.Unavailable:
                    return !sl.IsAvailable;
                case AccessibleStates.Focused:
                    return sl.IsFocused;
                case AccessibleStates.Offscreen:
                    return sl.IsOffscreen;
                case AccessibleStates.ReadOnly:
                    return sl.IsReadOnly;
                case AccessibleStates.Selected:
                    return sl.IsSelected;
                case AccessibleStates.Invisible:
                    return !sl.IsVisible;
                default:
                    // Only the seven states listed above are supported; any other AccessibleStates
                    // value throws.
                    throw new ArgumentOutOfRangeException("property", "AccessibleState not supported: " + property);
            }
        }

    }
}
