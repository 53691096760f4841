using Devart.Shell;

namespace Devart.SytaTor
{
  public interface IServerInformation : IPropertyProvider
  {
    int ServerVersionNumber { get; }

    void Refresh(Devart.Data.IDbConnectionExtension connection);
  }
}
