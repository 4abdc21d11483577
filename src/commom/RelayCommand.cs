/*
 * Command objects that adapt delegates to ICommand: Execute calls the stored action, and
 * CanExecute asks the stored predicate, treating a missing predicate as always allowed. The
 * generic form casts the command parameter to T before passing it on. CanExecuteChanged is routed
 * to CommandManager.RequerySuggested, so WPF re-queries CanExecute on its own schedule instead of
 * waiting for an explicit raise.
 */
using System;
using System.Windows.Input;

namespace Lib.Controls.commom
{
    public class RelayCommand : ICommand
    {
        private RelayCommand sourceCommand;

        public Action ExecuteCommand { get; private set; }

        public Func<bool> CanExecuteCommand { get; private set; }

        public RelayCommand(Action executeCommand, Func<bool> canExecuteCommand)
        {
            this.ExecuteCommand = executeCommand;
            this.CanExecuteCommand = canExecuteCommand;

        }
        public RelayCommand(Action executeCommand) : this(executeCommand, null) { }


        /// <summary>
        /// Follows the given command: runs its action and asks its predicate.
        /// </summary>
        public RelayCommand(RelayCommand sourceCommand)
            : this(sourceCommand.ExecuteCommand, sourceCommand.CanExecuteCommand)
        {
            this.sourceCommand = sourceCommand;
        }

        public void Execute(object parameter)
        {
            if (this.ExecuteCommand != null)
                ExecuteCommand();
        }

        public bool CanExecute(object parameter)
        {
            return CanExecuteCommand == null || CanExecuteCommand();
        }

        /// <summary>
        /// Handlers are attached only when a predicate exists, since without one CanExecute never
        /// changes. The predicate is set only in constructors, so add and remove always take the
        /// same branch.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (this.CanExecuteCommand != null)
                    CommandManager.RequerySuggested += value;
            }
            remove
            {
                if (this.CanExecuteCommand != null)
                    CommandManager.RequerySuggested -= value;
            }
        }
    }

    public class RelayCommand<T>  : ICommand
    {
        private Action parameterlessExecute;

        public Action<T> ExecuteCommand { get; private set; }

        public Predicate<T> CanExecuteCommand { get; private set; }

        public RelayCommand(Action<T> executeCommand, Predicate<T> canExecuteCommand)
        {
            this.ExecuteCommand = executeCommand;
            this.CanExecuteCommand = canExecuteCommand;

        }
        public RelayCommand(Action<T> executeCommand) : this(executeCommand, null) { }


        /// <summary>
        /// Execute runs the parameterless action whatever the parameter; with no predicate,
        /// CanExecute stays true.
        /// </summary>
        public RelayCommand(Action parameterlessExecute)
        {
            this.parameterlessExecute = parameterlessExecute;
        }

        public void Execute(object parameter)
        {
            // The cast throws if the parameter is not a T, or if it is null while T is a value
            // type.
            if (this.ExecuteCommand != null)
                ExecuteCommand((T)parameter);
            else if (this.parameterlessExecute != null)
                parameterlessExecute();
        }

        public bool CanExecute(object parameter)
        {
            return CanExecuteCommand == null || CanExecuteCommand((T)parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (this.CanExecuteCommand != null)
                    CommandManager.RequerySuggested += value;
            }
            remove
            {
                if (this.CanExecuteCommand != null)
                    CommandManager.RequerySuggested -= value;
            }
        }

    }
}
