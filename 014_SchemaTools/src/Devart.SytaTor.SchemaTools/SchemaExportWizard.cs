using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Wizards;

namespace Devart.SytaTor.SchemaTools
{
  public abstract class SchemaExportWizard : SytaTorWizard
  {
    protected string optionGroupName;
    protected string databaseName;
    protected string userTemplateName;
    protected string schemaExportBeginHeader;
    protected string schemaExportEndHeader;
    protected string warningSchemaPrefixes;
    protected string nothingToExport;
    protected string noTablesForData;
    protected string selectObjectsText;
    protected string saveDialogFilter;
    protected string schemaExportExportingSchemaText;
    protected string selectSchemaToExport;

    protected SchemaExportWizard()
    {
      Text = SR.SchemaExportCaption;
    }

    public SchemaExport SchemaExport { get; protected set; }

    public virtual bool CustomDatabases
    {
      get { return false; }
    }

    public string DatabaseName
    {
      get { return databaseName; }
      set { databaseName = value; }
    }

    public string FullFileName { get; set; }

    public string FileNameEnd
    {
      get { return Path.GetExtension(FullFileName); }
    }

    public string OutputFile
    {
      get { return string.IsNullOrEmpty(FileNameEnd) ? FullFileName + ".sql" : FullFileName; }
    }

    public string SelectObjectsText
    {
      get { return selectObjectsText; }
    }

    public IOptionGroup Options
    {
      get { return optionGroupName == null ? null : ServiceManager.Options.GetOptionGroup(optionGroupName); }
    }

    public Hashtable SelectedObjects { get; set; }

    public void SelectConnection(IDataConnection connection)
    {
      ConnectionSupport = connection == null ? null : GetConnectionSupport(connection.Name, new SchemaExportTemplate { ConnectionString = connection.ConnectionSupport.ConnectionString });
    }

    protected virtual IDataConnectionSupport GetConnectionSupport(string connectionName, SchemaExportTemplate template)
    {
      IDataConnection connection = DataConnectionUtils.GetConnections(Provider).FirstOrDefault(c => c.Name == connectionName);
      return connection?.ConnectionSupport;
    }

    protected virtual Type ErrorOptionsPageType
    {
      get { return null; }
    }

    protected virtual void InitSpecificConstants()
    {
    }

    protected override void RegisterPages()
    {
      InitSpecificConstants();
    }

    protected override WizardPage CreatePage(Type pageType, string id)
    {
      return pageType == null ? null : base.CreatePage(pageType, id);
    }

    protected override void OnFinish()
    {
      SchemaExportTemplate template = new SchemaExportTemplate { ConnectionString = ConnectionSupport.ConnectionString, Database = databaseName, Options = Options };
      List<string> tables = (SelectedObjects ?? new Hashtable()).Values.Cast<SortedList>().SelectMany(l => l.Values.Cast<INode>()).Select(n => ((IDbObject)n.NodeObject).Name).ToList();
      template.ExportAll = tables.Count == 0;
      template.DatabaseObjects["Table"] = tables;
      using (ScriptConnectionSupport connectionSupport = new ScriptConnectionSupport(Provider, ConnectionSupport.ConnectionString, Container.Resolve<Restore>()))
      {
        SchemaExport.ConnectionSupport = connectionSupport;
        SchemaExport.DatabaseName = databaseName;
        SchemaExport.Options = Options;
        SchemaExport.SchemaExportTemplate = template;
        using (StreamWriter writer = new StreamWriter(OutputFile))
          SchemaExport.Export(writer);
      }
    }
  }
}
