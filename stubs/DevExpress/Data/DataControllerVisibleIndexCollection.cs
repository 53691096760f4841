// Stand-in for DevExpress.Data.DataControllerVisibleIndexCollection (DevExpress is not served): the visible-row indexes of a data controller.
namespace DevExpress.Data
{
  public class DataControllerVisibleIndexCollection : VisibleIndexCollection
  {
    public DataControllerVisibleIndexCollection(DataController dataController)
    {
      DataController = dataController;
    }

    public DataController DataController { get; private set; }
  }
}
