namespace Devart.SytaTor.DataGeneration.Enums
{
  public enum ValueDistributionMode
  {
    Random,
    Sequential
  }
}
