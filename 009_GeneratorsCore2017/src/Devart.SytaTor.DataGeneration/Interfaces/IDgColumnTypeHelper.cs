using System.Collections.Generic;

namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IDgColumnTypeHelper
  {
    bool IsUnsigned(DgColumnType columnType);

    bool IsBinary(DgColumnType columnType);

    bool IsBlob(DgColumnType columnType);

    IEnumerable<string> GetCustomItems(DgColumnType columnType);

    bool IsInteger(DgColumnType columnType);

    bool IsFloat(DgColumnType columnType);

    bool IsNumeric(DgColumnType columnType);

    bool IsDateTime(DgColumnType columnType);

    bool IsDateTimeOffset(DgColumnType columnType);
  }
}
