/*
 * An action state that asks the user to pick a screen element. TestCondition shows the prompt form
 * with a header, message, RegWinInfo and validator, and keeps the chosen ScreenLink in
 * SelectedScreenLink. A cancel becomes ActionExceptionUserCancelled. Validators decide which
 * elements may be chosen: the default accepts all, and RoleValidator filters on the accessible
 * role plus name and value patterns read from ScreenLinkValidatorProperties.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RenneVo.Core;
using RenneVo.Scripting.Connectors;

namespace RenneVo.Scripting.Actions
{
    internal class PromptScreenLinkState : ActionState
    {
        private string _message;
        private RegWinInfo _rwi;
        private ScreenLinkValidator _validator;
        private string _header;
        private ScreenLink _selectedScreenLink;

        /// <summary>
        /// Leaves Header and Validator null, so both must be set before TestCondition runs.
        /// </summary>
        public PromptScreenLinkState()
        {
        }

        public PromptScreenLinkState(string header, string message, RegWinInfo rwi)
            : this(header, message, rwi, StandardValidator)
        {
        }

        public PromptScreenLinkState(string header, string message, RegWinInfo rwi, ScreenLinkValidator validator)
        {
            _header = header;
            _validator = validator;
            _rwi = rwi;
            _message = message;
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        public RegWinInfo Rwi
        {
            get { return _rwi; }
            set { _rwi = value; }
        }

        public ScreenLinkValidator Validator
        {
            get { return _validator; }
            set { _validator = value; }
        }

        public string Header
        {
            get { return _header; }
            set { _header = value; }
        }

        /// <summary>
        /// Only Header and Validator are checked here; Message and Rwi go to the form as they are.
        /// The call blocks on the prompt and returns true only after a selection, because a null
        /// result throws instead of returning false.
        /// </summary>
        public override bool TestCondition(ActionContext context)
        {
            if (_header == null || Validator == null)
            {
                throw new Exception(GetType().Name + " has missing parameters.  It requires Header, Description, Validator and a StateHandler");
            }
            ScreenLink result = ActionStatePromptScreenLinkForm.PromptUser(context.GetEngine(), Rwi, Header, Message, Validator);
            if (result == null)
            {
                throw new ActionExceptionUserCancelled();
            }
            // Set only after a successful prompt, so SelectedScreenLink is null until then and
            // keeps the previous choice when a later prompt is cancelled.
            _selectedScreenLink = result;
            return true;
        }

        public ScreenLink SelectedScreenLink
        {
            get { return _selectedScreenLink; }
        }

        public override string GetCaption()
        {
            return "User Prompted for ScreenLink";
        }

        private static bool StandardValidator(ScreenLinkValidatorProperties validator)
        {
            return true;
        }

        public class RoleValidator
        {
            private readonly AccessibleRole _role;
            private readonly string _nameRegex;
            private readonly string _valueRegex;

            public RoleValidator(AccessibleRole role)
                : this(role, null, null)
            { }
            
            public RoleValidator(AccessibleRole role, string nameRegex, string valueRegex)
            {
                _role = role;
                _nameRegex = nameRegex ?? ".*";
                _valueRegex = valueRegex ?? ".*";
            }

            /// <summary>
            /// Has the same shape as StandardValidator, so the method can be passed as a validator.
            /// A Role of None in the properties skips the role check. The patterns are not
            /// anchored, so "Save" also matches "Save As", and the default ".*" accepts anything,
            /// including a missing name or value, which is tested as an empty string.
            /// </summary>
            public bool ScreenLinkValidator(ScreenLinkValidatorProperties props)
            {
                if (props.Role != AccessibleRole.None && props.Role != _role)
                {
                    return false;
                }
                if (!Regex.IsMatch(props.Name ?? "", _nameRegex))
                {
                    return false;
                }
                if (!Regex.IsMatch(props.Value ?? "", _valueRegex))
                {
                    return false;
                }
                return true;
            }
        }
    }

    /// <summary>
    /// Holds the properties of a candidate element handed to validators; RoleValidator reads only
    /// Role, Name and Value.
    /// </summary>
    public class ScreenLinkValidatorProperties
    {
        public AccessibleRole Role;
        public string Name;
        public string Value;
        public string Description;
        public string Action;
        public AccessibleStates State;
    }
}
