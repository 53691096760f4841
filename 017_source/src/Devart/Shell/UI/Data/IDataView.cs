using Devart.Shell.Core.Data;

namespace Devart.Shell.UI.Data
{
  public interface IDataView
  {
    IDataModel DataModel { get; set; }

    IEmptyViewMessageProvider EmptyViewMessageProvider { get; set; }
  }
}
