namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IDgColumnTypeHelper
  {
    bool IsUnsigned(DgColumnType columnType);
  }
}
