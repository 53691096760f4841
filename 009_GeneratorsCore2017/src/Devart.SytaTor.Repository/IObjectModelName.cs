namespace Devart.SytaTor.Repository
{
  public interface IObjectModelName
  {
    string Name { get; }

    string FullName { get; }
  }
}
