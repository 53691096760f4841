using Devart.Shell;
using Devart.SytaTor.Controls;

namespace Devart.SytaTor.VersionControl
{
  public interface IVersionControlSelector : IBindablePropertyProvider<DestinationProperty>
  {
  }
}
