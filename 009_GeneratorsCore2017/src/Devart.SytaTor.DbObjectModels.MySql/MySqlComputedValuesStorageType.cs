namespace Devart.SytaTor.DbObjectModels.MySql
{
  public enum MySqlComputedValuesStorageType
  {
    NonComputed,
    Virtual,
    Stored
  }
}
