namespace Devart.SytaTor.SqlComplete.Core.Features.Common.Generators
{
  public enum QualificationType
  {
    None,
    Partial,
    Full
  }
}
