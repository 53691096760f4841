namespace Devart.SytaTor
{
  public class ConnectableCommandLineParameters : BaseCommandLineParameters
  {
    public IDataConnectionSupport Connection { get; set; }

    public string DatabaseName { get; set; }

    public string Password { get; set; }
  }
}
