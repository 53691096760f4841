using System.Collections.Generic;

namespace Devart.SytaTor.DbObjects
{
  public class DbDataType : IDbColumnType
  {
    public string Name { get; set; }

    public int Length { get; set; }

    public int? Precision { get; set; }

    public int? Scale { get; set; }

    public bool IsUnsigned { get; set; }

    public bool IsBinary { get; set; }

    bool IDbColumnType.IsNumeric
    {
      get { return false; }
    }

    bool IDbColumnType.IsText
    {
      get { return false; }
    }

    bool IDbColumnType.IsString
    {
      get { return false; }
    }

    bool IDbColumnType.IsBlob
    {
      get { return false; }
    }

    public List<string> Values { get; set; }
  }
}
