namespace Devart.SytaTor.Compare
{
  public class TypesCompatibility
  {
  }
}
