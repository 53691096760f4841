using Devart.Shell;

namespace Devart.SytaTor
{
  public static class DataConnectionUtils
  {
    public static IDataConnection GetCurrentConnection()
    {
      ISqlDocument document = (ServiceManager.Windows.ActiveWindow as IDocumentWindow)?.Document as ISqlDocument;
      return document?.ConnectionSupport?.DataConnection;
    }
  }
}
