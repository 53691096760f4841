// Stand-in for DevExpress.XtraGrid.Views.Base.BaseView (DevExpress is not served): a view of a grid control, with its view info and painter from the grid's registrators, update locks and layout changes.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
  public abstract partial class BaseView : Component, ISupportInitialize
  {
    private GridControl gridControl;
    private BaseViewInfo viewInfo;
    private BaseViewPainter painter;
    private int updateCount;
    private int synchronizationCount;

    public event MouseEventHandler MouseDown;

    public event EventHandler DoubleClick;

    public GridControl GridControl
    {
      get { return gridControl; }
      set { SetGridControl(value); }
    }

    protected virtual string ViewName
    {
      get { return "BaseView"; }
    }

    public BaseViewInfo ViewInfo
    {
      get { return viewInfo ?? (viewInfo = CreateViewInfo()); }
    }

    public BaseViewPainter Painter
    {
      get { return painter ?? (painter = CreatePainter()); }
    }

    public BaseView ParentView
    {
      get { return null; }
    }

    public ViewInfo.ParentViewInfo ParentInfo
    {
      get { return null; }
    }

    public bool IsLockUpdate
    {
      get { return updateCount > 0; }
    }

    protected bool CanCalculateLayout
    {
      get { return GridControl != null && !IsLockUpdate; }
    }

    protected bool CanSynchronized
    {
      get { return synchronizationCount == 0; }
    }

    public void SetGridControl(GridControl newControl)
    {
      if (gridControl == newControl)
        return;
      gridControl = newControl;
      viewInfo = null;
      painter = null;
      OnGridControlChanged();
    }

    public BaseViewInfo GetViewInfo()
    {
      return ViewInfo;
    }

    public virtual void BeginUpdate()
    {
      updateCount++;
    }

    public virtual void EndUpdate()
    {
      if (updateCount > 0 && --updateCount == 0)
        LayoutChanged();
    }

    public virtual void LayoutChanged()
    {
      if (!IsLockUpdate)
        GridControl?.SyncView(this);
    }

    public virtual void RefreshData()
    {
      LayoutChanged();
    }

    public void Invalidate()
    {
      GridControl?.Invalidate(true);
    }

    public void BeginInit()
    {
      BeginUpdate();
    }

    public void EndInit()
    {
      EndUpdate();
    }

    protected void BeginSynchronization()
    {
      synchronizationCount++;
    }

    protected void EndSynchronization()
    {
      if (synchronizationCount > 0)
        synchronizationCount--;
    }

    protected virtual void OnViewPropertiesChanged(SynchronizationMode mode)
    {
    }

    protected void CheckLoaded()
    {
    }

    protected virtual BaseView CreateInstance()
    {
      return (BaseView) Activator.CreateInstance(GetType());
    }

    protected virtual ViewDrawArgs CreateDrawArgs(DXPaintEventArgs e, GraphicsCache cache)
    {
      return new ViewDrawArgs(cache, ViewInfo, e.ClipRectangle);
    }

    internal ViewDrawArgs CreateDrawArgsInternal(DXPaintEventArgs e, GraphicsCache cache)
    {
      return CreateDrawArgs(e, cache);
    }

    internal virtual void OnGridControlChanged()
    {
    }

    internal virtual BaseViewInfo CreateDefaultViewInfo()
    {
      return new BaseViewInfo(this);
    }

    internal virtual BaseViewPainter CreateDefaultPainter()
    {
      return new BaseViewPainter(this);
    }

    internal void RaiseMouseDown(MouseEventArgs e)
    {
      MouseDown?.Invoke(this, e);
    }

    internal void RaiseDoubleClick(EventArgs e)
    {
      DoubleClick?.Invoke(this, e);
    }

    private BaseViewInfo CreateViewInfo()
    {
      BaseInfoRegistrator registrator = GridControl != null ? GridControl.AvailableViews[ViewName] : null;
      return registrator != null ? registrator.CreateViewInfo(this) : CreateDefaultViewInfo();
    }

    private BaseViewPainter CreatePainter()
    {
      BaseInfoRegistrator registrator = GridControl != null ? GridControl.AvailableViews[ViewName] : null;
      return registrator != null ? registrator.CreatePainter(this) : CreateDefaultPainter();
    }
  }
}
