namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IMinMaxValueOptions
  {
    object MinValue { get; set; }

    object MaxValue { get; set; }

    object MinAllowedValue { get; }

    object MaxAllowedValue { get; }
  }
}
