namespace Devart.SytaTor.DataGeneration.Enums
{
  public enum TimePrecision
  {
    Second,
    TimePrecisionSeconds = Second
  }
}
