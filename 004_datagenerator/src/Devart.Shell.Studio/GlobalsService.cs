namespace Devart.Shell.Studio
{
  public class GlobalsService : IGlobalsService
  {
    public void Load()
    {
    }

    public void Unload()
    {
    }
  }
}
