using System.Collections.Generic;

namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IDgColumnTypeHelper
  {
    bool IsUnsigned(DgColumnType columnType);

    bool IsBinary(DgColumnType columnType);

    IEnumerable<string> GetCustomItems(DgColumnType columnType);
  }
}
