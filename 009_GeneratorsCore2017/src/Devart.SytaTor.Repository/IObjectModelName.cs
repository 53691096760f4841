namespace Devart.SytaTor.Repository
{
  public interface IObjectModelName
  {
    string FullName { get; }
  }
}
