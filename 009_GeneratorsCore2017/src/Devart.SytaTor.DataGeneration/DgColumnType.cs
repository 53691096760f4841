using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.DataGeneration
{
  public class DgColumnType
  {
    public DgColumnType()
    {
    }

    public DgColumnType(IDbColumnType columnType)
    {
      NativeType = columnType;
      Name = columnType.Name;
      Length = columnType.Length;
      Precision = columnType.Precision;
      Scale = columnType.Scale;
    }

    public string Name { get; set; }

    public int Length { get; set; }

    public int? Precision { get; set; }

    public int? Scale { get; set; }

    public IDbColumnType NativeType { get; private set; }
  }
}
