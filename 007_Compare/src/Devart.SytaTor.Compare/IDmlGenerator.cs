using System.Collections.Generic;

namespace Devart.SytaTor.Compare
{
  public interface IDmlGenerator
  {
    string GenerateDelete(DmlParameters parameters, DmlColumnInfo[] columns);

    string GenerateInsert(DmlParameters parameters, DmlColumnInfo[] columns, IList<object[]> rows);

    string GenerateUseDatabase(string databaseName);

    string GenerateForeignKeyChecks(bool enable);

    string GenerateStartTransaction();

    string GenerateCommit();
  }
}
