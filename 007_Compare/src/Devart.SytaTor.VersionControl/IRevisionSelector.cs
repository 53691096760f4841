using Devart.Shell;
using Devart.SytaTor.Controls;

namespace Devart.SytaTor.VersionControl
{
  public interface IRevisionSelector : IBindablePropertyProvider<DestinationProperty>
  {
  }
}
