using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public class DataSourceExport
  {
    private volatile bool cancelRequested;
    private SynchronizationContext context;

    public DataSourceExport(DataSourceExportModel model)
    {
      Model = model;
      Options = new DataSourceExportOptions();
    }

    public event EventHandler<StorageProgressEventArgs> Progress;

    public event EventHandler<AsyncOperationEventArgs> Done;

    public event EventHandler<AsyncOperationEventArgs> Completed;

    public event EventHandler<MessageErrorEventArgs> Error;

    public event EventHandler<AsyncExceptionEventArgs> Failed;

    public DataSourceExportModel Model { get; private set; }

    public DataSourceExportOptions Options { get; private set; }

    public bool IsDone { get; private set; }

    public bool CancelRequested
    {
      get { return cancelRequested; }
    }

    public void Cancel()
    {
      cancelRequested = true;
    }

    public void Start(bool wait)
    {
      IsDone = false;
      cancelRequested = false;
      context = wait ? null : SynchronizationContext.Current;
      Thread thread = new Thread(Run) { IsBackground = true };
      thread.Start();
      if (wait)
        thread.Join();
    }

    private void Run()
    {
      try
      {
        if (Model.DestinationType != StorageTypes.ScriptsFolder && Model.DestinationType != StorageTypes.Snapshot)
        {
          Raise(Error, new MessageErrorEventArgs(string.Format("Export to {0} is not supported.", Model.DestinationType)));
        }
        else
        {
          Export();
          if (!cancelRequested)
            Raise(Completed, new AsyncOperationEventArgs(null));
        }
      }
      catch (Exception ex)
      {
        Raise(Failed, new AsyncExceptionEventArgs(null, ex));
      }
      finally
      {
        IsDone = true;
        Raise(Done, new AsyncOperationEventArgs(null));
      }
    }

    private void OnProgress(ProcessType type, double progress)
    {
      Raise(Progress, new StorageProgressEventArgs(type, progress));
    }

    private void Raise<T>(EventHandler<T> handler, T e) where T : EventArgs
    {
      if (handler == null)
        return;
      if (context != null)
        context.Post(state => handler(this, e), null);
      else
        handler(this, e);
    }

    private void Export()
    {
      OnProgress(ProcessType.Connect, 0);
      DatabaseMetadataProvider provider = new DatabaseMetadataProvider(Model.Connection, Model.Database);
      provider.Open();
      OnProgress(ProcessType.Describe, 0);
      Dictionary<string, ScriptsFolderTypeStructure> structure = Options.ScriptsFolderStructureOptions.FolderStructure;
      IDmlGenerator dmlGenerator = provider.Container.Resolve<IDmlGenerator>();
      XElement snapshot = Model.DestinationType == StorageTypes.Snapshot ? CreateSnapshot(provider) : null;
      for (int index = 0; index < provider.Tables.Count && !cancelRequested; index++)
      {
        DbTable table = provider.Tables[index];
        if (snapshot != null)
        {
          snapshot.Add(new XElement("Table", new XAttribute("Name", table.Name), provider.GetCreateTableScript(table, provider.QuoteName(table.Name)) + ";"));
          OnProgress(ProcessType.Store, (index + 1) * 100.0 / provider.Tables.Count);
          continue;
        }
        WriteScript(structure, "Table", table.Name, provider.GetCreateTableScript(table, provider.QuoteName(table.Name)) + ";");
        if (Model.IncludeData)
        {
          List<string> columns = table.Columns.Cast<DbColumn>().Select(c => c.Name).ToList();
          DmlColumnInfo[] columnInfos = columns.Select(c => new DmlColumnInfo(c)).ToArray();
          List<object[]> rows = provider.ReadRows(table.Name, columns).ToList();
          if (rows.Count > 0)
            WriteScript(structure, "Data", table.Name, dmlGenerator.GenerateInsert(new DmlParameters(provider.QuoteName(table.Name)), columnInfos, rows) + ";");
        }
        OnProgress(ProcessType.Store, (index + 1) * 100.0 / provider.Tables.Count);
      }
      if (snapshot != null && !cancelRequested)
        snapshot.Save(Model.DestinationPath);
    }

    private XElement CreateSnapshot(DatabaseMetadataProvider provider)
    {
      using (System.Data.Common.DbConnection connection = provider.CreateConnection())
        return new XElement("Snapshot", new XAttribute("Server", connection.DataSource), new XAttribute("ServerVersion", connection.ServerVersion),
          new XAttribute("Database", Model.Database), new XAttribute("Date", DateTime.Now.ToString("o", CultureInfo.InvariantCulture)));
    }

    private void WriteScript(Dictionary<string, ScriptsFolderTypeStructure> structure, string type, string objectName, string script)
    {
      ScriptsFolderTypeStructure typeStructure;
      if (!structure.TryGetValue(type, out typeStructure) || !typeStructure.Include)
        return;
      string folder = typeStructure.IncludeSubfolder ? Path.Combine(Model.DestinationPath, ReplaceLiterals(typeStructure.SubfolderName, type, objectName)) : Model.DestinationPath;
      Directory.CreateDirectory(folder);
      File.WriteAllText(Path.Combine(folder, ReplaceLiterals(typeStructure.FileName, type, objectName) + typeStructure.FileExtension), script + Environment.NewLine);
    }

    private string ReplaceLiterals(string template, string type, string objectName)
    {
      return template.Replace("$database$", Model.Database).Replace("$schema$", Model.Database).Replace("$object$", objectName).Replace("$type$", type);
    }
  }
}
