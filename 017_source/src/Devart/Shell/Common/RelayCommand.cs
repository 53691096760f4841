/*
 * Delegate-backed ICommand implementations: the plain one runs a parameterless action, and the
 * generic one casts the command parameter to T and passes it on. Both ask an optional evaluator
 * for CanExecute and route CanExecuteChanged to CommandManager.RequerySuggested, so WPF
 * re-evaluates them during its own requery passes rather than on explicit notification from these
 * classes.
 */
using System;
using System.Windows.Input;

namespace Devart.Shell.Common
{
  public class RelayCommand : System.Windows.Input.ICommand
  {
    readonly Action _methodToExecute;

    readonly Func<bool> _canExecuteEvaluator;

    /// <summary>
    /// Handlers are attached to the static RequerySuggested event rather than stored here, and
    /// nothing in these classes raises it.
    /// </summary>
    public event EventHandler CanExecuteChanged
    {
      add {CommandManager.RequerySuggested += value; }
      remove {CommandManager.RequerySuggested -= value; }
    }

    #region Constructors

    public RelayCommand(Action methodToExecute, Func<bool> canExecuteEvaluator)
    {
      _methodToExecute = methodToExecute;
      _canExecuteEvaluator = canExecuteEvaluator;
    }

    public RelayCommand(Action methodToExecute)
      : this(methodToExecute, null)
    {
    }

    #endregion // Constructors

    #region ICommand members

    public bool CanExecute(object parameter)
    {
      // Without an evaluator the command is always executable.
      if (this._canExecuteEvaluator == null)
        return true;
      return this._canExecuteEvaluator.Invoke();
    }

    public void Execute(object parameter)
    {
      // The command parameter is ignored.
      _methodToExecute();
    }

    #endregion // ICommand Members
  }

  public class RelayCommand<T> : System.Windows.Input.ICommand
    where T : class
  {
    readonly Action<T> _methodToExecute;

    readonly Func<bool> _canExecuteEvaluator;

    public event EventHandler CanExecuteChanged
    {
      add { CommandManager.RequerySuggested += value; }
      remove { CommandManager.RequerySuggested -= value; }
    }

    #region Constructors

    public RelayCommand(Action<T> methodToExecute, Func<bool> canExecuteEvaluator)
    {
      _methodToExecute = methodToExecute;
      _canExecuteEvaluator = canExecuteEvaluator;
    }

    public RelayCommand(Action<T> methodToExecute)
      : this(methodToExecute, null)
    {
    }

    #endregion // Constructors

    #region ICommand members

    public bool CanExecute(object parameter)
    {
      if (this._canExecuteEvaluator == null)
        return true;
      return this._canExecuteEvaluator.Invoke();
    }

    public void Execute(object parameter)
    {
      // The cast throws InvalidCastException when the parameter is not a T, and a null parameter
      // passes through as null because T is a reference type.
      _methodToExecute((T) parameter);
    }

    #endregion // ICommand Members
  }
}
