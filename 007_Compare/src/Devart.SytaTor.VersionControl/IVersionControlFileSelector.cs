using Devart.Shell;
using Devart.SytaTor.Controls;

namespace Devart.SytaTor.VersionControl
{
  public interface IVersionControlFileSelector : IBindablePropertyProvider<DestinationProperty>
  {
    string[] Filter { get; set; }
  }
}
