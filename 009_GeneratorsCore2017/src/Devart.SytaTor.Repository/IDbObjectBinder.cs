namespace Devart.SytaTor.Repository
{
  public interface IDbObjectBinder
  {
    void Bind();
  }
}
