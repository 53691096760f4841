namespace Devart.SytaTor
{
  public class BaseCommandLineParameters
  {
    public bool NeedAssemblyName { get; set; } = true;
  }
}
