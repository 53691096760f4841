namespace Devart.SytaTor.DbObjects
{
  public interface IDbColumnType
  {
    string Name { get; }

    int Length { get; }

    int? Precision { get; }

    int? Scale { get; }
  }
}
