using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration
{
  public class DgFactory : IDgFactory
  {
  }
}
