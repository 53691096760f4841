namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IUniqueableOptions
  {
    bool Unique { get; set; }
  }
}
