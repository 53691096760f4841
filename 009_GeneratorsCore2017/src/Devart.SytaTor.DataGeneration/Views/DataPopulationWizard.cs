using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class DataPopulationWizard : WizardDialog
  {
    protected readonly DataPopulationWizardPresenter presenter;
    private readonly IIocContainer container;
    private readonly RadioButton executeRadio;
    private readonly RadioButton scriptRadio;
    private readonly TextBox scriptFileEdit;
    private readonly NumericUpDown rowsCountEdit;
    private readonly CheckBox deleteDataCheck;
    private Panel optionsPage;

    public DataPopulationWizard(IIocContainer container)
      : this(new DataPopulationWizardPresenter(container))
    {
    }

    public DataPopulationWizard(DataPopulationWizardPresenter presenter)
      : base("&Populate", "Output", "Rows", "Options")
    {
      Devart.Guard.ArgumentNotNull(presenter, "presenter");
      this.presenter = presenter;
      container = presenter.Container;
      Text = "Data Population";
      Width = 560;
      Height = 460;
      DgDataSynchronizationOptions options = container.Resolve<DgDataSynchronizationOptions>();
      IOptionGroup current = ServiceManager.Options.GetOptionGroup(options.OptionsId);
      presenter.SynchronizationOptions = current != null ? (DgDataSynchronizationOptions)current.Clone() : options;

      executeRadio = new RadioButton { Name = "executeRadio", Text = "Execute the data population script against the database", Dock = DockStyle.Top, AutoSize = true, Checked = true };
      scriptRadio = new RadioButton { Name = "scriptRadio", Text = "Save the script to a file:", Dock = DockStyle.Top, AutoSize = true };
      scriptFileEdit = new TextBox { Name = "scriptFileEdit", Dock = DockStyle.Top };
      Button browseButton = new Button { Name = "browseButton", Text = "...", Dock = DockStyle.Right, Width = 30 };
      browseButton.Click += (s, e) => BrowseScriptFile();
      executeRadio.CheckedChanged += (s, e) => UpdateButtons();
      scriptFileEdit.TextChanged += (s, e) => UpdateButtons();
      Panel fileRow = new Panel { Dock = DockStyle.Top, Height = scriptFileEdit.Height };
      fileRow.Controls.Add(scriptFileEdit);
      fileRow.Controls.Add(browseButton);
      Panel outputPage = new Panel { Dock = DockStyle.Fill };
      outputPage.Controls.AddRange(new Control[] { fileRow, scriptRadio, executeRadio });

      rowsCountEdit = new NumericUpDown { Name = "rowsCountEdit", Dock = DockStyle.Top, Minimum = 1, Maximum = int.MaxValue, Value = 1000 };
      deleteDataCheck = new CheckBox { Name = "deleteDataCheck", Text = "Delete data from the tables before population", Dock = DockStyle.Top, AutoSize = true };
      Panel rowsPage = new Panel { Dock = DockStyle.Fill };
      rowsPage.Controls.AddRange(new Control[] { deleteDataCheck, rowsCountEdit, new Label { Text = "Number of rows to generate per table:", Dock = DockStyle.Top, AutoSize = true } });

      RegisterOptionsPage();
      SetPages(outputPage, rowsPage, optionsPage);
    }

    public DgDocument Document
    {
      get { return presenter.Document; }
      set { presenter.Document = value; }
    }

    public DgDataSynchronizationOptions Options
    {
      get { return presenter.SynchronizationOptions; }
    }

    protected virtual void RegisterOptionsPage()
    {
      optionsPage = new Panel { Dock = DockStyle.Fill };
      optionsPage.Controls.Add(new PropertyGrid { Name = "optionsGrid", Dock = DockStyle.Fill, ToolbarVisible = false, SelectedObject = Options });
    }

    protected void RegisterPage(Type pageType, string id, string caption, string description, string helpKeyword)
    {
      optionsPage = (Panel)Activator.CreateInstance(pageType, presenter);
      optionsPage.Name = id;
      optionsPage.Text = caption;
      optionsPage.Dock = DockStyle.Fill;
    }

    protected override void UpdateButtons()
    {
      bool valid = executeRadio.Checked || scriptFileEdit.Text.Trim().Length > 0;
      BackButton.Enabled = PageIndex > 0;
      NextButton.Enabled = valid && PageIndex < PageCount - 1;
      FinishButton.Enabled = valid;
    }

    private void BrowseScriptFile()
    {
      using (SaveFileDialog dialog = new SaveFileDialog { Filter = "SQL files (*.sql)|*.sql|All files (*.*)|*.*", DefaultExt = "sql" })
      {
        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
          scriptFileEdit.Text = dialog.FileName;
          scriptRadio.Checked = true;
        }
      }
    }

    protected override void Finish()
    {
      DgSettings settings = Document.Settings;
      settings.ConnectionSupport = presenter.DataConnectionSupport;
      DgTable missing = Document.ReadDbObjects();
      if (missing != null)
        throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, ConsoleMode.ConsoleSR.TableNotFound, missing.Name, settings.DatabaseName));
      Options.SynchronizeType = executeRadio.Checked ? SynchronizeType.Direct : SynchronizeType.File;
      DataPopulationEngine engine = new DataPopulationEngine(container) { DeleteDataBeforePopulation = deleteDataCheck.Checked };
      using (StreamWriter writer = executeRadio.Checked ? null : new StreamWriter(scriptFileEdit.Text.Trim()))
      {
        engine.ScriptWriter = writer;
        engine.Populate(Document.Tables, (int)rowsCountEdit.Value, settings, Options);
      }
    }
  }
}
