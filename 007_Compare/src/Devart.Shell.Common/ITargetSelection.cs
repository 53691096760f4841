namespace Devart.Shell.Common
{
  public interface ITargetSelection
  {
  }
}
