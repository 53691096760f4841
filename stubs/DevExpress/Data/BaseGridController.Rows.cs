// Stand-in for DevExpress.Data.BaseGridController (DevExpress is not served): a row handle's index in the list source and the current row.
namespace DevExpress.Data
{
  public abstract partial class BaseGridController
  {
    public virtual int CurrentControllerRow
    {
      get { return -1; }
    }

    public virtual int GetListSourceRowIndex(int controllerRow)
    {
      return controllerRow;
    }
  }
}
