namespace Devart.SytaTor.SqlComplete.Core.Features.Common.Generators
{
  public enum QuotationBehavior
  {
    None,
    Always,
    Never
  }
}
