namespace Devart.Shell.UI.Data
{
  public interface IEmptyViewMessageProvider
  {
    string GetEmptyViewMessage(IDataView view);
  }
}
