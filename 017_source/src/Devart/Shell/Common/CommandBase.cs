/*
 * Provides an ICommand that is always enabled and does nothing, for subclasses to override
 * CanExecute and Execute.
 */
using System;
using System.Windows.Input;

namespace Devart.Shell.Common
{
  /// <summary>
  /// Command infrastructure base class implements <see cref="ICommand"/> interface.
  /// </summary>
  public class CommandBase : System.Windows.Input.ICommand
  {
    public virtual bool CanExecute(object parameter)
    {
      return true;
    }

    public event EventHandler CanExecuteChanged;

    /// <summary>
    /// Subclasses call this when their CanExecute result may have changed, so bound controls query
    /// it again.
    /// </summary>
    protected void OnCanExecuteChanged()
    {
      if (CanExecuteChanged != null)
        CanExecuteChanged(this, EventArgs.Empty);
    }

    public virtual void Execute(object parameter)
    {

    }
  }
}
