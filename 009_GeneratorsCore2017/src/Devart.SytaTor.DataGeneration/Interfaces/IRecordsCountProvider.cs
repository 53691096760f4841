namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IRecordsCountProvider
  {
    long GetRecordsCount(DgSettings dgSettings, DgTable table);
  }
}
