using Devart.Shell;
using Devart.SytaTor.Compare;

namespace Devart.SytaTor.Controls
{
  public interface IDestination : IBindablePropertyProvider<DestinationProperty>
  {
    StorageTypes Type { get; }

    bool IsValid { get; }

    bool CanCopy { get; }

    bool IsBusy { get; }

    void UpdateProperty(DestinationProperty property);

    bool NeedChangeProvider(IMetadataProvider provider);

    bool Equals(IDestination target);

    void CopyFrom(IDestination source);
  }
}
