/*
 * Adapts an Action and an optional Func<bool> to ICommand and ignores the command parameter.
 */
namespace RenneVo.Common.ViewModel
{
    using System;
    using System.Windows.Input;
    public class DelegateCommand : ICommand
    {
        public Action CommandAction { get; set; }
        
        public Func<bool> CanExecuteFunc { get; set; }

        public void Execute(object parameter)
        {
            // CommandAction must be set before Execute, because a null action throws.
            CommandAction.Invoke();
        }

        public bool CanExecute(object parameter)
        {
            // A null CanExecuteFunc means the command can always run.
            return CanExecuteFunc == null || CanExecuteFunc();
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers are attached to CommandManager.RequerySuggested, so WPF decides when to
            // re-check CanExecute. This class never raises the event itself.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
    }
}
