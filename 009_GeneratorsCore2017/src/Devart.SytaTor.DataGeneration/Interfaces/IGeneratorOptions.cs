namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IGeneratorOptions
  {
    DgColumnType ColumnType { get; }
  }
}
