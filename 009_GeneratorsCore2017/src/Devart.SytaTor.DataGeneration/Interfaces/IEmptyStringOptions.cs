namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IEmptyStringOptions
  {
    bool AllowEmptyStrings { get; set; }

    int EmptyStringProportion { get; set; }
  }
}
