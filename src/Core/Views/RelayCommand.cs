using System;
using System.Windows.Input;

namespace SimpleBackup.Core.Views
{
    /// <summary>
    /// An implementation of the <seealso cref="ICommand"/> that can transfers messages from the UI to the ViewModel.
    /// </summary>
    public class RelayCommand : ICommand
    {
        /// <summary>
        /// A Action that encapsulates a method that has no return value.
        /// </summary>
        private readonly Action<object> executeAction;

        /// <summary>
        /// A method to determine whether a command can be executed.
        /// </summary>
        private readonly Predicate<object> canExecutePredicate;

        /// <summary>
        /// Initializes a new instance of <seealso cref="RelayCommand"/> class.
        /// </summary>
        /// <param name="executeAction">A Action that encapsulates a method that has no return value.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="executeAction"/> is null.</exception>
        /// <returns>An instance of <seealso cref="RelayCommand"/></returns>
        public RelayCommand(Action<object> executeAction)
            : this(executeAction, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of <seealso cref="RelayCommand"/> class.
        /// </summary>
        /// <param name="executeAction">A Action that encapsulates a method that has no return value.</param>
        /// <param name="canExecutePredicate">A method that defines the criteria for whether the command can be executed.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="executeAction"/> is null.</exception>
        /// <returns>An instance of <seealso cref="RelayCommand"/></returns>
        public RelayCommand(Action<object> executeAction, Predicate<object> canExecutePredicate)
        {
            // Only the execute action is required; a null predicate means the command can always
            // run.
            if (executeAction == null)
            {
                throw new ArgumentNullException("executeAction");
            }

            this.executeAction = executeAction;
            this.canExecutePredicate = canExecutePredicate;
        }

        /// <summary>
        /// Occurs when changes occur that affect whether or not the command should execute.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Handlers go to CommandManager.RequerySuggested, so WPF re-queries CanExecute on its
            // own after input events, without explicit raising.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// Calls the delegate that executes the command.
        /// </summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, this object can be set to null.</param>
        public void Execute(object parameter)
        {
            this.executeAction.Invoke(parameter);
        }

        /// <summary>
        /// Calls a Predicate that defines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, this object can be set to null.</param>
        /// <returns>true if this command can be executed; otherwise, false.</returns>
        [System.Diagnostics.DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // The parameter is passed through to the predicate unchanged.
            return this.canExecutePredicate == null ? true : this.canExecutePredicate.Invoke(parameter);
        }
    }
}
