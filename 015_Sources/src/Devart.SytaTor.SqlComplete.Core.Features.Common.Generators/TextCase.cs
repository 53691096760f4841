namespace Devart.SytaTor.SqlComplete.Core.Features.Common.Generators
{
  public enum TextCase
  {
    Default,
    Lower,
    Upper
  }
}
