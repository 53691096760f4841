using System.Collections.Generic;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IDgObjectRepositoryWrapper
  {
    List<IDbObjectModel> GetModels(DbObjectType type);
  }
}
