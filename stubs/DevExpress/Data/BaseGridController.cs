// Stand-in for DevExpress.Data.BaseGridController (DevExpress is not served): the row counts of a grid view's data and its update lock.
namespace DevExpress.Data
{
  public abstract partial class BaseGridController
  {
    private int lockCount;

    public abstract int ListSourceRowCount { get; }

    public abstract int VisibleListSourceRowCount { get; }

    public bool IsUpdateLocked
    {
      get { return lockCount > 0; }
    }

    public void BeginUpdate()
    {
      lockCount++;
    }

    public void EndUpdate()
    {
      if (lockCount > 0 && --lockCount == 0)
        OnEndUpdate(true);
    }

    public void CancelUpdate()
    {
      if (lockCount > 0 && --lockCount == 0)
        OnEndUpdate(false);
    }

    protected abstract void OnEndUpdate(bool refresh);
  }
}
