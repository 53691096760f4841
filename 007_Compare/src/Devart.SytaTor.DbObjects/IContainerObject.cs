namespace Devart.SytaTor.DbObjects
{
  public interface IContainerObject
  {
    string Name { get; }
  }
}
