using System.Runtime.InteropServices;
using Devart.Shell;

namespace Devart.SytaTor
{
  [Guid("3C0C3E5B-6F0E-4D8B-9A51-0D7E2B6C4A11")]
  public interface IDataViewService : IService
  {
    Devart.SytaTor.Comparison.ILobDataProvider ActiveLobDataControl { get; set; }

    void ShowDataViewer();

    void CloseLobProvider(Devart.SytaTor.Comparison.ILobDataProvider provider);
  }
}
