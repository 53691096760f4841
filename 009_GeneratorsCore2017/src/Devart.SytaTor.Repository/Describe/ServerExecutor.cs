namespace Devart.SytaTor.Repository.Describe
{
  public class ServerExecutor
  {
    public ServerExecutor(IDataConnectionSupport connection)
      : this(connection, null, false)
    {
    }

    public ServerExecutor(IDataConnectionSupport connection, IErrorHandler handler, bool ignoreErrors)
    {
      Connection = connection;
      ErrorHandler = handler;
      IgnoreErrors = ignoreErrors;
    }

    public IDataConnectionSupport Connection { get; private set; }

    public IErrorHandler ErrorHandler { get; private set; }

    public bool IgnoreErrors { get; private set; }
  }
}
