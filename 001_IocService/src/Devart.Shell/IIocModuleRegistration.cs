namespace Devart.Shell
{
  public interface IIocModuleRegistration
  {
    void Register(IIocContainerBuilder container);
  }
}
