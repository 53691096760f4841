namespace Devart.Shell
{
  public interface IDbProject : IProject
  {
  }
}
