namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IIncrementOptions
  {
    object Increment { get; set; }

    object MinIncrement { get; }

    object MaxIncrement { get; }
  }
}
