using System;
using System.Windows.Input;

namespace Dravaza
{
  /// <summary>
  /// A command that is always available and tells its listeners through Executed.
  /// </summary>
  public class RelayCommand : ICommand
  {
    public event EventHandler CanExecuteChanged { add { } remove { } }

    public event EventHandler<object> Executed;

    public bool CanExecute(object parameter)
    {
      return true;
    }

    public void Execute(object parameter)
    {
      Executed?.Invoke(this, parameter);
    }
  }
}
