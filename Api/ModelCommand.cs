using System;
using System.Windows.Input;

namespace Api
{
    /// <summary>
    /// A command that calls back into its view model; without a CanExecute callback it can
    /// always execute.
    /// </summary>
    public class ModelCommand : ICommand
    {
        private Action<object> _execute;
        private Func<object, bool> _canExecute;

        public event EventHandler CanExecuteChanged;

        public ModelCommand(Action<object> execute)
            : this(execute, null)
        {
        }

        public ModelCommand(Action<object> execute, Func<object, bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            if (_canExecute == null)
                return true;
            return _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
