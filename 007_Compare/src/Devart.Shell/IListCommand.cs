using System;

namespace Devart.Shell
{
  public interface IListCommand : ICommand
  {
    Action<IListCommandLoadParams> LoadAction { get; set; }

    string SelectedItem { get; set; }
  }
}
