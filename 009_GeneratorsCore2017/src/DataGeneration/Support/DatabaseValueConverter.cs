using Devart.SytaTor.DataGeneration.Interfaces;

namespace DataGeneration.Support
{
  internal class DatabaseValueConverter : IDgDatabaseValueConverter
  {
  }
}
