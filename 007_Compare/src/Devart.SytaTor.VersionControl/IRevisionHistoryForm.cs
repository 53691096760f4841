using System;

namespace Devart.SytaTor.VersionControl
{
  public interface IRevisionHistoryForm : IDisposable
  {
    IRevisionInfo SelectedRevision { get; }

    void Initialize(IRepositoryInfo repositoryInfo);
  }
}
