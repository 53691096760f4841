using System;
using System.Globalization;
using System.Text;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor.Wizards;

namespace Devart.SytaTor.SchemaTools
{
  public class ExecuteScriptWizard : SytaTorWizard
  {
    private string connectionName;
    private Type pageType;
    private string pageId;

    public ExecuteScriptWizard()
    {
      Text = SR.ExecuteScriptWizardCaption;
      DatabaseCaption = SR.ExecuteScriptWizard_DatabaseCaption;
    }

    public string DatabaseCaption { get; set; }

    protected virtual string FilePageDescription
    {
      get { return SR.ExecuteScriptFilePage_Description; }
    }

    public string ConnectionName
    {
      get { return connectionName; }
      set
      {
        connectionName = value;
        (ConnectionSupport as IDisposable)?.Dispose();
        ConnectionSupport = string.IsNullOrEmpty(value) ? null : new ScriptConnectionSupport(Provider, value, Container.Resolve<Restore>());
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        (ConnectionSupport as IDisposable)?.Dispose();
      base.Dispose(disposing);
    }

    public string DatabaseName { get; set; }

    public string FileName { get; set; }

    public string Password { get; set; }

    public Encoding FileEncoding { get; set; }

    public ErrorHandlingMode ErrorHandlingMode { get; set; }

    public int ErrorCount { get; private set; }

    protected override void RegisterPages()
    {
      RegisterPage(typeof(ExecuteScriptConnectionPage), "PageExecuteScriptFile", Text, FilePageDescription, null);
    }

    protected override WizardPage CreatePage(Type pageType, string id)
    {
      this.pageType = pageType;
      pageId = id;
      return CreatePage();
    }

    protected virtual WizardPage CreatePage()
    {
      return base.CreatePage(pageType, pageId);
    }

    protected override void OnFinish()
    {
      using (Restore restore = Container.Resolve<Restore>())
      {
        restore.Provider = Provider;
        restore.ConnectionString = ConnectionSupport.ConnectionString;
        restore.Database = DatabaseName;
        restore.FileName = FileName;
        restore.Password = Password;
        restore.Encoding = FileEncoding;
        restore.ErrorHandlingMode = ErrorHandlingMode;
        string script = restore.ReadScript();
        restore.Connect();
        ErrorCount = restore.Execute(script);
        if (ErrorCount > 0)
          throw new MessageException(string.Format(CultureInfo.CurrentCulture, SR.ExecuteScriptErrorsText, ErrorCount));
      }
    }
  }
}
