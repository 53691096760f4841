namespace Devart.Shell
{
  public interface IIocDependency<T>
    where T : class
  {
    T Value { get; }
  }
}
