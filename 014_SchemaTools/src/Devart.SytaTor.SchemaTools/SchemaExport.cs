using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Data;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.SchemaTools
{
  public abstract class SchemaExport
  {
    protected delegate object RetrieveDataMethod(DbDataReader reader, int field);

    protected readonly List<RetrieveDataMethod> retrieveDataMethods = new List<RetrieveDataMethod>();
    protected readonly List<bool> isVarLengthColumn = new List<bool>();
    protected long currentBufferSize;
    private TextWriter writer;

    public ScriptConnectionSupport ConnectionSupport { get; set; }

    public string DatabaseName { get; set; }

    public IOptionGroup Options { get; set; }

    public SchemaExportTemplate SchemaExportTemplate { get; set; }

    protected virtual Guid ProviderId
    {
      get { return ConnectionSupport.Provider; }
    }

    protected IIocContainer Container
    {
      get { return ServiceManager.GetContainer(ProviderId); }
    }

    protected ScriptBuilderOutput ScriptBuilderOutput { get; private set; }

    protected IList<DmlColumnInfo> CurrentDmlColumnInfos { get; private set; }

    protected virtual bool NeedDescribeTriggers
    {
      get { return false; }
    }

    protected virtual bool NeedDescribePrivileges
    {
      get { return false; }
    }

    protected virtual bool AddAssociatedTriggersToTables
    {
      get { return false; }
    }

    public virtual void Export(TextWriter writer)
    {
      this.writer = writer;
      if (!ConnectionSupport.IsOpen)
        ConnectionSupport.Open();
      ScriptBuilderOutput = new ScriptBuilderOutput(writer);
      GeneateScriptType scriptType = SytaTorUtils.GetOptionValue<GeneateScriptType>(SchemaExportTemplate.Options, "GeneateScriptType");
      WriteSessionParameters();
      DbObjectManager manager = Container.Resolve<IDbObjectCache>().GetManager(ConnectionSupport);
      IList<DbTable> tables = manager.GetTables(SchemaExportTemplate.Database);
      List<IDbObject> sourceObjects = new List<IDbObject>();
      foreach (string group in GetSchemaGroups(new DatabaseObject(SchemaExportTemplate.Database)))
      {
        IList<IDbObject> dbObjects = DescribeGroup(group, tables).Where(o => IsSelected(group, o)).ToList();
        OnGroupDescribeCompleted(group, dbObjects);
        sourceObjects.AddRange(dbObjects);
      }
      if (AddAssociatedTriggersToTables)
        sourceObjects.AddRange(sourceObjects.OfType<DbTable>().SelectMany(t => t.Triggers.Cast<IDbObject>()).Except(sourceObjects).ToList());
      PrepareObjectsForComparer(sourceObjects, new List<IDbObject>());
      IComparisonServiceParameters parameters = CreateComparisonServiceParameters();
      if (scriptType != GeneateScriptType.OnlyData)
      {
        foreach (IDbObject dbObject in sourceObjects)
          WriteSchemaExportBuffer(dbObject.GetAlterText(null, SchemaExportTemplate.Options) + Environment.NewLine, false);
        if (parameters.SourceSecurity != null)
          foreach (string statement in parameters.SourceSecurity)
            ScriptBuilderOutput.ProcessCustomStatement(statement, 0);
      }
      if (scriptType != GeneateScriptType.OnlySchema)
        foreach (DbTable table in sourceObjects.OfType<DbTable>())
          ExportTableData(table);
      PostSchemaExport();
      writer.Flush();
    }

    protected virtual List<string> GetSchemaGroups(IDbObject dbObject)
    {
      List<string> groups = new List<string> { "Table" };
      if (NeedDescribeTriggers)
        groups.Add("Trigger");
      return groups;
    }

    protected virtual void OnGroupDescribeCompleted(string group, IList<IDbObject> dbObjects)
    {
    }

    protected virtual void PrepareObjectsForComparer(List<IDbObject> sourceObjects, List<IDbObject> targetObjects)
    {
    }

    protected virtual IComparisonServiceParameters CreateComparisonServiceParameters()
    {
      return new ComparisonServiceParameters();
    }

    protected virtual void WriteSessionParameters()
    {
      ScriptBuilderOutput.BeginScript(ScriptType.SchemaExport, ConnectionSupport.ServerInformation, true);
    }

    protected virtual void PostSchemaExport()
    {
    }

    protected virtual void PrepareForTable(SchemaExportReaderItem readerItem)
    {
    }

    protected virtual void FinishTableDataBlock()
    {
    }

    protected virtual void BeginCommit()
    {
    }

    protected virtual void EndCommit()
    {
    }

    protected virtual long AnalyzeRowSize(IList<IDbColumn> columns)
    {
      isVarLengthColumn.Clear();
      isVarLengthColumn.AddRange(columns.Select(c => true));
      return 0;
    }

    protected virtual void PrepareDmlColumnInfos(IList<IDbColumn> columns)
    {
      CurrentDmlColumnInfos = columns.Select(c => new DmlColumnInfo(c.Name) { IsNumeric = c.DataType.IsNumeric }).ToList();
    }

    protected virtual object RetrieveProviderSpecificValue(IList<IDbColumn> columns, DbDataReader reader, int field)
    {
      return reader.IsDBNull(field) ? DBNull.Value : reader.GetProviderSpecificValue(field);
    }

    protected virtual void AbortReader(IDataReader reader, IDbCommandExtension command)
    {
      if (reader != null && !reader.IsClosed)
        reader.Close();
    }

    protected object RetrieveAsString(DbDataReader reader, int field)
    {
      string value = reader.GetValue(field) is IFormattable formattable ? formattable.ToString(null, System.Globalization.CultureInfo.InvariantCulture) : reader.GetValue(field).ToString();
      currentBufferSize += value.Length * 2;
      return value;
    }

    protected object RetrieveAsBinGetVal(DbDataReader reader, int field)
    {
      byte[] value = (byte[])reader.GetValue(field);
      currentBufferSize += value.Length;
      return value;
    }

    protected void WriteOutputBuffer(string text)
    {
      WriteOutputBuffer(text, false);
    }

    protected void WriteOutputBuffer(string text, bool format)
    {
      writer.Write(text);
    }

    protected void WriteSchemaExportBuffer(string text, bool format)
    {
      writer.Write(text);
    }

    protected void WriteSchemaExportBuffer(SchemaExportReaderItem readerItem)
    {
      switch (readerItem.ItemType)
      {
        case ReaderItemType.BeginTable:
          PrepareForTable(readerItem);
          break;
        case ReaderItemType.Row:
          ScriptBuilderOutput.ProcessInsert(GetTableName(readerItem.Table), CurrentDmlColumnInfos, readerItem.Values);
          break;
        case ReaderItemType.EndCommit:
          ScriptBuilderOutput.ProcessCustomStatement("COMMIT;", 0);
          break;
        case ReaderItemType.EndTable:
          FinishTableDataBlock();
          break;
      }
    }

    private string GetTableName(IDbTable table)
    {
      return SytaTorUtils.GetOptionValue<bool>(SchemaExportTemplate.Options, "UseSchemaNamePrefix") ? table.FullName : Quote(table.Name);
    }

    private void ExportTableData(DbTable table)
    {
      WriteSchemaExportBuffer(new SchemaExportReaderItem(ReaderItemType.BeginTable) { Table = table });
      IList<IDbColumn> columns = table.Columns.Cast<IDbColumn>().ToList();
      long rowSize = AnalyzeRowSize(columns);
      PrepareDmlColumnInfos(columns);
      retrieveDataMethods.Clear();
      int commitAfter = SytaTorUtils.GetOptionValue<bool>(SchemaExportTemplate.Options, "InsertCommit") ? SytaTorUtils.GetOptionValue<int>(SchemaExportTemplate.Options, "InsertCommitAfter") : 0;
      DbDataReader reader = null;
      using (DbCommand command = ConnectionSupport.Connection.CreateCommand())
      {
        command.CommandText = "SELECT " + string.Join(", ", columns.Select(c => Quote(c.Name))) + " FROM " + Quote(SchemaExportTemplate.Database) + "." + Quote(table.Name);
        try
        {
          reader = command.ExecuteReader();
          int rows = 0;
          bool commitOpen = false;
          while (reader.Read())
          {
            if (!commitOpen)
              BeginCommit();
            commitOpen = true;
            currentBufferSize = rowSize;
            object[] values = new object[columns.Count];
            for (int i = 0; i < values.Length; i++)
              values[i] = RetrieveProviderSpecificValue(columns, reader, i);
            WriteSchemaExportBuffer(new SchemaExportReaderItem(ReaderItemType.Row) { Table = table, Values = values });
            if (commitAfter > 0 && ++rows % commitAfter == 0)
            {
              EndCommit();
              commitOpen = false;
            }
          }
          if (commitOpen)
            EndCommit();
        }
        catch
        {
          AbortReader(reader, command as IDbCommandExtension);
          throw;
        }
        finally
        {
          reader?.Dispose();
        }
      }
      WriteSchemaExportBuffer(new SchemaExportReaderItem(ReaderItemType.EndTable) { Table = table });
    }

    private IEnumerable<IDbObject> DescribeGroup(string group, IList<DbTable> tables)
    {
      if (group == "Table")
        return tables;
      if (group == "Trigger")
        return tables.SelectMany(t => t.Triggers.Cast<IDbObject>());
      return Enumerable.Empty<IDbObject>();
    }

    private bool IsSelected(string group, IDbObject dbObject)
    {
      List<string> names;
      return SchemaExportTemplate.ExportAll || SchemaExportTemplate.DatabaseObjects.TryGetValue(group, out names) && names.Contains(dbObject.Name);
    }

    private static string Quote(string name)
    {
      return "\"" + name.Replace("\"", "\"\"") + "\"";
    }

    private class DatabaseObject : DbObject
    {
      public DatabaseObject(string name)
      {
        Name = name;
      }

      public override string ObjectType
      {
        get { return "Schema"; }
      }
    }
  }
}
