using System.Collections.Generic;

namespace Devart.SytaTor.Repository
{
  public interface IAlterObjectModel : IDbObjectModel
  {
    IList<IDbObjectModel> Targets { get; }
  }
}
