// Stand-in for DevExpress.Data.DataController (DevExpress is not served): a data controller with the collection of its visible rows.
namespace DevExpress.Data
{
  public class DataController : BaseGridController
  {
    private VisibleIndexCollection visibleIndexes;

    public VisibleIndexCollection VisibleIndexes
    {
      get { return visibleIndexes ?? (visibleIndexes = CreateVisibleIndexCollection()); }
    }

    public override int ListSourceRowCount
    {
      get { return VisibleIndexes.Count; }
    }

    public override int VisibleListSourceRowCount
    {
      get { return VisibleIndexes.Count; }
    }

    protected virtual VisibleIndexCollection CreateVisibleIndexCollection()
    {
      return new DataControllerVisibleIndexCollection(this);
    }

    protected override void OnEndUpdate(bool refresh)
    {
    }
  }
}
