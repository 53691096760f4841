using System;
using DevExpress.XtraBars;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Controls
{
  public class ConnectableToolWindowControl : ToolWindowControl
  {
    protected BarManager barManager;
    protected Bar toolBar;
    protected BarAndDockingController barAndDockingController;
    private DataConnectionSupport connectionSupport;
    private bool toolbarInitialized;

    public ConnectableToolWindowControl(Guid provider)
    {
      Provider = provider;
      barManager = new BarManager();
      toolBar = new Bar(barManager, "toolBar");
    }

    public Guid Provider { get; private set; }

    public DataConnectionSupport ConnectionSupport
    {
      get { return connectionSupport; }
      set { SetConnectionSupport(value, false); }
    }

    protected virtual void SetConnectionSupport(IDataConnectionSupport value, bool closeConnection)
    {
      if (closeConnection && connectionSupport != null && connectionSupport != value)
        connectionSupport.Close();
      connectionSupport = value as DataConnectionSupport;
      InternalReload();
    }

    public void Reload()
    {
      InternalReload();
    }

    protected virtual void InternalReload()
    {
      UpdateControls();
    }

    protected virtual void UpdateControls()
    {
    }

    protected virtual void InitializeToolbar()
    {
      if (barAndDockingController != null)
        barManager.Controller = barAndDockingController;
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      if (toolbarInitialized)
        return;
      toolbarInitialized = true;
      InitializeToolbar();
      UpdateControls();
    }
  }
}
