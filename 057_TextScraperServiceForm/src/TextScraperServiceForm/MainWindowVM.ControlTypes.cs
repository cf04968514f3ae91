/*
 * Manages the control-type part of the main view model: a sorted list of every accessibility
 * control type to pick from, and a user-edited list of selected ones. The add command turns the
 * chosen programmatic name back into a ControlType, wraps it, and wires its delete event so that
 * the entry removes itself. ControlTypes hands out the selected programmatic names as an array.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RenneVo.Common;
using RenneVo.Common.ViewModel;
using System.Windows.Automation;
using TextScraperForm;

namespace TextScraperServiceForm
{
    public partial class MainWindowVM : BaseVM
    {
        #region Constructors

        /// <summary>
        /// Also creates the log and block collections used by the rest of the class.
        /// </summary>
        public MainWindowVM()
        {
            LogCollection = new ObservableCollection<LogData>();
            BlockCollection = new ObservableCollection<BlockData>();

            AllControlTypes = new ObservableCollection<ControlTypeVM>();
            SelectedControlTypes = new ObservableCollection<ControlTypeVM>();
            // Sorted by localized name, so the pick list reads alphabetically in the current
            // language.
            foreach(ControlType type in RenneVo.Common.Utility.GetAllAccessibilityControlTypes().Values.OrderBy(p=>p.LocalizedControlType))
            {
                ControlTypeVM controlType = new ControlTypeVM(type);
                AllControlTypes.Add(controlType);
            }

            OnAddControlType = new DelegateCommand() { CommandAction = () => { AddControlType(); } };
            OnClearControlTypes = new DelegateCommand() { CommandAction = () => { ClearControlTypes(); } };
            // Defaults the pick to the first entry's programmatic name; an empty control-type list
            // would throw here.
            _controlTypeToAdd = AllControlTypes[0].Value;
        }

        #endregion

        #region Properties

        public ObservableCollection<ControlTypeVM> AllControlTypes { get; set; }

        public ObservableCollection<ControlTypeVM> SelectedControlTypes { get; set; }

        public string[] ControlTypes
        {
            get
            {
                // Built fresh on every read, in the order entries were added, duplicates included.
                return SelectedControlTypes.Select(p => p.Value).ToArray();
            }
        }

        string _controlTypeToAdd = null;
        public string ControlTypeToAdd
        {
            get { return _controlTypeToAdd; }
            set
            {
                _controlTypeToAdd = value;
                RaisePropertyChanged("ControlTypeToAdd");
            }
        }

        #endregion

        #region Command

        public DelegateCommand OnAddControlType { get; private set; }

        /// <summary>
        /// There is no duplicate check: adding the same name twice gives two entries, each with its
        /// own delete handler.
        /// </summary>
        void AddControlType()
        {
            ControlTypeVM controlTypeVM = new ControlTypeVM(RenneVo.Common.Utility.StringToAccessibilityControlType(_controlTypeToAdd));
            controlTypeVM.OnControlTypeDelete += new ControlTypeDelegate(controlTypeVM_OnControlTypeDelete);
            SelectedControlTypes.Add(controlTypeVM);
        }

        void controlTypeVM_OnControlTypeDelete(ControlTypeVM controlType)
        {
            // Removes the entry that raised the event.
            SelectedControlTypes.Remove(controlType);
        }
        
        public DelegateCommand OnClearControlTypes { get; private set; }

        void ClearControlTypes()
        {
            SelectedControlTypes.Clear();
        }

        #endregion
    }
}
