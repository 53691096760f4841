using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Oracle
{
  internal class DgControlProvider : IDgControlProvider
  {
  }
}
