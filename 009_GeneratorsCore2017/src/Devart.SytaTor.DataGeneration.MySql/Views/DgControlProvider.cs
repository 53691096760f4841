using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.MySql.Views
{
  internal class DgControlProvider : IDgControlProvider
  {
  }
}
