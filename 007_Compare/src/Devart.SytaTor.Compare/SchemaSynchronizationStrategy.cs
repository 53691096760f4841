namespace Devart.SytaTor.Compare
{
  public abstract class SchemaSynchronizationStrategy
  {
  }
}
