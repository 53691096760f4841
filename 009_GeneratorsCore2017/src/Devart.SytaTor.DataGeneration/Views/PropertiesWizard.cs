using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class PropertiesWizard : WizardDialog
  {
    private readonly IIocContainer container;
    private readonly Guid providerId;
    private readonly TextBox connectionStringEdit;
    private readonly ListBox databaseList;
    private readonly CheckedListBox tableList;
    private IList<DbTable> dbTables = new List<DbTable>();
    private Panel connectionPage;

    public PropertiesWizard(IIocContainer container, Guid providerId)
      : base("&Finish", "Connection", "Database", "Tables")
    {
      Devart.Guard.ArgumentNotNull(container, "container");
      this.container = container;
      this.providerId = providerId;
      Text = "Data Generation Project";
      Width = 560;
      Height = 420;
      Tables = new List<DgTable>();
      Presenter = new PropertiesWizardPresenter(container) { Wizard = this };
      ViewModel = new PropertiesWizardViewModel();

      connectionStringEdit = new TextBox { Name = "connectionStringEdit", Dock = DockStyle.Top };
      ComboBox connectionList = new ComboBox { Name = "connectionList", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
      connectionList.Items.AddRange(DataConnectionUtils.GetConnections(providerId).Cast<object>().ToArray());
      connectionList.SelectedIndexChanged += (s, e) => connectionStringEdit.Text = ((IDataConnection)connectionList.SelectedItem).ConnectionSupport.ConnectionString;
      Load += (s, e) => connectionList.SelectedItem = ViewModel.DataConnection ?? connectionList.SelectedItem;
      databaseList = new ListBox { Name = "databaseList", Dock = DockStyle.Fill };
      tableList = new CheckedListBox { Name = "tableList", Dock = DockStyle.Fill, CheckOnClick = true };
      tableList.ItemCheck += (s, e) => UpdateButtons(tableList.CheckedItems.Count + (e.NewValue == CheckState.Checked ? 1 : 0) - (e.CurrentValue == CheckState.Checked ? 1 : 0));
      databaseList.SelectedIndexChanged += (s, e) => UpdateButtons();
      connectionStringEdit.TextChanged += (s, e) => UpdateButtons();
      connectionPage = new Panel { Dock = DockStyle.Fill };
      connectionPage.Controls.Add(connectionStringEdit);
      connectionPage.Controls.Add(new Label { Text = "Connection string:", Dock = DockStyle.Top, AutoSize = true });
      connectionPage.Controls.Add(connectionList);
      connectionPage.Controls.Add(new Label { Text = "Connection:", Dock = DockStyle.Top, AutoSize = true });
      RegisterConnectionPage();
      Panel databasePage = new Panel { Dock = DockStyle.Fill };
      databasePage.Controls.Add(databaseList);
      Panel tablesPage = new Panel { Dock = DockStyle.Fill };
      tablesPage.Controls.Add(tableList);
      if (ConnectionView != null)
        SetPages(connectionPage, tablesPage);
      else
        SetPages(connectionPage, databasePage, tablesPage);
    }

    public PropertiesWizardPresenter Presenter { get; private set; }

    public PropertiesWizardViewModel ViewModel { get; private set; }

    private IWizardPageView ConnectionView
    {
      get { return connectionPage as IWizardPageView; }
    }

    protected virtual void RegisterConnectionPage()
    {
    }

    protected void RegisterPage(Type pageType, string id, string caption, string description, string helpKeyword)
    {
      connectionPage = (Panel)Activator.CreateInstance(pageType, Presenter);
      connectionPage.Name = id;
      connectionPage.Text = caption;
      connectionPage.Dock = DockStyle.Fill;
    }

    public void SetButtonsState(WizardButtons buttons, bool enabled)
    {
      if ((buttons & WizardButtons.Next) != 0)
        NextButton.Enabled = enabled;
      if ((buttons & WizardButtons.Finish) != 0)
        FinishButton.Enabled = enabled;
    }

    public IDataConnectionSupport ConnectionSupport { get; private set; }

    public string DatabaseName
    {
      get { return ConnectionView != null ? (string)ViewModel.DatabaseName : databaseList.SelectedItem as string; }
    }

    public IList<DgTable> Tables { get; private set; }

    protected override void UpdateButtons()
    {
      UpdateButtons(tableList.CheckedItems.Count);
    }

    private void UpdateButtons(int checkedTables)
    {
      BackButton.Enabled = PageIndex > 0;
      if (ConnectionView != null)
        NextButton.Enabled = PageIndex == 0 && ConnectionView.CanContinue;
      else
        NextButton.Enabled = PageIndex == 0 ? connectionStringEdit.Text.Trim().Length > 0 : PageIndex == 1 && DatabaseName != null;
      FinishButton.Enabled = PageIndex == PageCount - 1 && checkedTables > 0;
    }

    protected override void GoNext()
    {
      if (TryRun(LoadNextPage))
        ShowPage(PageIndex + 1);
    }

    private void LoadNextPage()
    {
      if (ConnectionView != null)
      {
        ConnectionView.OnLeave();
        ConnectionSupport = ViewModel.DataConnection.ConnectionSupport;
        DbObjectManager manager = container.Resolve<IDbObjectCache>().GetManager(ConnectionSupport);
        dbTables = ((string[])ViewModel.DatabaseName).SelectMany(schema => manager.GetTables(schema)).ToList();
        tableList.Items.Clear();
        tableList.Items.AddRange(dbTables.Select(t => (object)((IDbObject)t).Name).ToArray());
      }
      else if (PageIndex == 0)
      {
        ConnectionSupport = new DataConnectionSupport(providerId, connectionStringEdit.Text.Trim());
        IDgHelper helper = container.Resolve<IDgHelper>();
        databaseList.Items.Clear();
        databaseList.Items.AddRange(helper.GetDatabaseNames(ConnectionSupport, true).Where(d => !helper.IsSystemDatabase(d)).Cast<object>().ToArray());
      }
      else
      {
        dbTables = container.Resolve<IDbObjectCache>().GetManager(ConnectionSupport).GetTables(DatabaseName);
        tableList.Items.Clear();
        tableList.Items.AddRange(dbTables.Select(t => (object)((IDbObject)t).Name).ToArray());
      }
    }

    protected override void Finish()
    {
      IDgHelper helper = container.Resolve<IDgHelper>();
      Tables = tableList.CheckedIndices.Cast<int>().Select(i => helper.CreateTable(dbTables[i])).ToList();
    }
  }
}
