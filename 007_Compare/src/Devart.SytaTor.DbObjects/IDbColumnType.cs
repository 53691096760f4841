namespace Devart.SytaTor.DbObjects
{
  public interface IDbColumnType
  {
    string Name { get; }

    int Length { get; }

    int? Precision { get; }

    int? Scale { get; }

    bool IsNumeric { get; }

    bool IsBinary { get; }

    bool IsText { get; }

    bool IsString { get; }

    bool IsBlob { get; }
  }
}
