// Stand-in for DevExpress.XtraGrid.GridControl (DevExpress is not served): its data-source change event, repository items, look, focus and embedded navigator (not shown: plain WinForms grid).
using System;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraGrid
{
  public partial class GridControl
  {
    public event EventHandler DataSourceChanged;

    public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

    public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

    public bool IsFocused
    {
      get { return ContainsFocus; }
    }

    public bool UseEmbeddedNavigator { get; set; }

    public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();

    internal void ShowEditor(DevExpress.XtraGrid.Views.Base.ColumnView view)
    {
      SyncFocus(view);
      grid.BeginEdit(true);
    }
  }

  public class ControlNavigator
  {
    public NavigatorButtons Buttons { get; } = new NavigatorButtons();
  }

  public class NavigatorButtons
  {
    public NavigatorButton Append { get; } = new NavigatorButton();

    public NavigatorButton EndEdit { get; } = new NavigatorButton();

    public NavigatorButton Remove { get; } = new NavigatorButton();

    public NavigatorButton Edit { get; } = new NavigatorButton();

    public NavigatorButton CancelEdit { get; } = new NavigatorButton();
  }

  public class NavigatorButton
  {
    public bool Visible { get; set; } = true;
  }
}
