/*
 * Wraps a UI Automation ControlType for display, exposing its localized name and its programmatic
 * name. A delete command raises OnControlTypeDelete with the wrapper itself, so the owning list
 * can remove that exact entry.
 */
using System;
using System.Windows.Automation;
using RenneVo.Common.ViewModel;

namespace TextScraperServiceForm
{
    public delegate void ControlTypeDelegate(ControlTypeVM controlType);

    public class ControlTypeVM : BaseVM
    {
        #region Constructors
        /// <summary>
        /// A null controlType is stored as it is, and Description and Value then throw when read.
        /// </summary>
        public ControlTypeVM(ControlType controlType)
        {
            _controlType = controlType;

            OnDeleteControlType = new DelegateCommand() { CommandAction = () => { DeleteControlType(); } };
        }

        #endregion

        #region Event Handlers

        public event ControlTypeDelegate OnControlTypeDelete;

        #endregion

        #region Properties

        ControlType _controlType = null;

        public string Description
        {
            get { return _controlType.LocalizedControlType; }
        }

        public string Value
        {
            get { return _controlType.ProgrammaticName; }
        }

        public ControlType ControlType
        {
            get { return _controlType; }
        }
        #endregion

        #region Delegate Commands

        public DelegateCommand OnDeleteControlType { get; private set; }

        /// <summary>
        /// With no subscriber the command does nothing.
        /// </summary>
        private void DeleteControlType()
        {
            if (OnControlTypeDelete != null)
            {
                OnControlTypeDelete(this);
            }
        }

        #endregion
    }
}
