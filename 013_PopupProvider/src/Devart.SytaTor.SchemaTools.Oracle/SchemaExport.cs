/*
 * Builds Oracle schema and data export scripts on top of the shared schema export. It chooses
 * which object groups to describe, drops dollar-named objects and objects generated by
 * materialized views, logs or XML schemas, and writes CONNECT and ALTER SESSION statements around
 * the script. For each table, PrepareForTable stores the table in dstDbTable and, when constraints
 * are disabled, a copy in srcDbTable; FinishTableDataBlock later reads both, so the two calls must
 * come in that order. AnalyzeRowSize fills isVarLengthColumn before rows are read, and
 * RetrieveProviderSpecificValue caches one reader per field in retrieveDataMethods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.Oracle;
using Devart.SytaTor.Data;
using Devart.SytaTor.Oracle;
using Devart.Shell;
using System.Data;
using System.Data.Common;
using Devart.Data.Oracle;
using System.Runtime.InteropServices;

namespace Devart.SytaTor.SchemaTools.Oracle
{
  internal class OracleSchemaExport: Devart.SytaTor.SchemaTools.SchemaExport
  {
    /// <summary>
    /// Copy of the current table with every foreign key disabled; it is set only when the
    /// DisableConstraints option is on.
    /// </summary>
    private OracleTable srcDbTable;
    /// <summary>
    /// Table of the current reader item, replaced by each PrepareForTable call.
    /// </summary>
    private IDbTable dstDbTable;




    protected override bool NeedDescribeTriggers
    {
      get
      {
        // Triggers are described when the template exports everything or lists the Trigger type.
        return SchemaExportTemplate.ExportAll || SchemaExportTemplate.DatabaseObjects.ContainsKey("Trigger");
      }
    }




    protected override bool NeedDescribePrivileges
    {
      get
      {
        // Both the server's HasDbaPrivileges flag and the IncludePermissions option must be true;
        // the cast expects that property to hold a bool.
        return (bool)ConnectionSupport.ServerInformation.GetProperty("HasDbaPrivileges") &&
          SytaTorUtils.GetOptionValue<bool>(SchemaExportTemplate.Options, "IncludePermissions");
      }
    }





    /// <summary>
    /// If true, triggers associated with tables will be added to schema export sequence.
    /// </summary>
    protected override bool AddAssociatedTriggersToTables
    {
      get
      {
        return false;
      }
    }




    protected override Guid ProviderId
    {
      get
      {
        return Constants.OracleProviderId;
      }
    }




    protected override void BeginCommit()
    {
      base.BeginCommit();
      // The BeginInsertRows marker is queued after the base class begins its commit.
      this.WriteSchemaExportBuffer(new SchemaExportReaderItem(ReaderItemType.BeginInsertRows));
    }




    protected override void EndCommit()
    {
      base.EndCommit();
      // EndCommit is queued before EndInsertRows, so the insert-rows block closes after the commit
      // marker.
      this.WriteSchemaExportBuffer(new SchemaExportReaderItem(ReaderItemType.EndCommit));
      this.WriteSchemaExportBuffer(new SchemaExportReaderItem(ReaderItemType.EndInsertRows));
    }




    protected override IComparisonServiceParameters CreateComparisonServiceParameters()
    {
      IComparisonServiceParameters param = base.CreateComparisonServiceParameters();
      if (NeedDescribePrivileges)
      {
        // The source security description is attached only when privileges are described, so the
        // comparer sees permissions only in that case.
        IDbSecurityDescriber describer = Container.Resolve<IDbSecurityDescriber>(Container, ConnectionSupport);
        param.SourceSecurity = describer.Describe(SchemaExportTemplate.Database);
      }
      return param;
    }

    protected override List<string> GetSchemaGroups(IDbObject dbObject)
    {
      List<string> dbObjectTypes = base.GetSchemaGroups(dbObject);
      // A schema object also brings in the User and DatabaseRole groups.
      if (dbObject.ObjectType == "Schema")
        dbObjectTypes.AddRange(new string[] { "User", "DatabaseRole" });
      return dbObjectTypes;
    }




    protected override void OnGroupDescribeCompleted(string group, IList<IDbObject> dbObjects)
    {
      base.OnGroupDescribeCompleted(group, dbObjects);
      if (SytaTorUtils.GetOptionValue<bool>(SchemaExportTemplate.Options, "ExcludeDollarContained"))
      {
        for (int i = 0; i < dbObjects.Count; i++)
        {
          IDbObject obj = dbObjects[i];
          bool isMaterializedViewLog = obj.ObjectType == "MaterializedViewLog";
          // A materialized view log is judged by its master table's name, not by its own name.
          string name = isMaterializedViewLog ? ((OracleMaterializedViewLog)obj).Master : obj.Name;
          if (name.IndexOf('$') != -1)
            dbObjects.RemoveAt(i--);
        }
      }
    }

    protected override void FinishTableDataBlock()
    {
      base.FinishTableDataBlock();
      if (SytaTorUtils.GetOptionValue<bool>(SchemaExportTemplate.Options, "DisableConstraints"))
      {
        string tableName;
        if (SchemaExportTemplate.Options.GetValue<bool>("UseSchemaNamePrefix"))
          tableName = ((IDbObject)dstDbTable).FullName;
        else
          tableName = NameConverter.Validate(((IDbObject)dstDbTable).Name, ValidateOptions.AllowRestrictedSymbols | ValidateOptions.OnlySimpleCharacters);
        // This call swaps the receiver and argument of the call in PrepareForTable, producing the
        // statement that moves between the foreign-key-disabled copy and the original table in the
        // other direction.
        string query = ((IDbObject)dstDbTable).GetAlterText((IDbObject)srcDbTable, SchemaExportTemplate.Options);
        if (!string.IsNullOrEmpty(query))
        {
          WriteOutputBuffer(Environment.NewLine);
          WriteOutputBuffer(Environment.NewLine);
          WriteOutputBuffer(query, SchemaExportTemplate.Options.GetValue<bool>("FormatDdlText"));
        }
      }
    }

    protected override void PrepareForTable(SchemaExportReaderItem readerItem)
    {
      base.PrepareForTable(readerItem);
      this.dstDbTable = readerItem.Table;
      string tableName = null;
      if (SytaTorUtils.GetOptionValue<bool>(SchemaExportTemplate.Options, "DisableConstraints"))
      {
        // CloneTo(null) gives a separate copy, so disabling its foreign keys leaves dstDbTable as
        // it was read.
        this.srcDbTable = (OracleTable)((IDbObject)this.dstDbTable).CloneTo(null);
        foreach (IOracleConstraint constraint in ((DbTable)srcDbTable).Constraints)
          if (constraint is OracleForeignKey)
            constraint.Enabled = false;
        if (SchemaExportTemplate.Options.GetValue<bool>("UseSchemaNamePrefix"))
          tableName = ((IDbObject)dstDbTable).FullName;
        else
          tableName = NameConverter.Validate(((IDbObject)dstDbTable).Name, ValidateOptions.AllowRestrictedSymbols | ValidateOptions.OnlySimpleCharacters);
        string alterText = ((DbObject)srcDbTable).GetAlterText((IDbObject)dstDbTable, SchemaExportTemplate.Options);
        if (!string.IsNullOrEmpty(alterText))
        {
          WriteOutputBuffer(Environment.NewLine);
          WriteOutputBuffer(alterText, SchemaExportTemplate.Options.GetValue<bool>("FormatDdlText"));
          WriteOutputBuffer(Environment.NewLine);
        }
      }
    }

    protected override void PostSchemaExport()
    {
      base.PostSchemaExport();
      if (SytaTorUtils.GetOptionValue<bool>(SchemaExportTemplate.Options, "IncludeUseDatabase"))
      {
        WriteSchemaExportBuffer(Environment.NewLine, false);
        if (SytaTorUtils.GetOptionValue<bool>(SchemaExportTemplate.Options, "GenerateComments"))
          WriteSchemaExportBuffer(OracleSR.CommentUse, false);
        // Sets the current schema back to the connected user at the end of the script, reversing
        // the ALTER SESSION written in WriteSessionParameters; the trailing slash ends the PL/SQL
        // block.
        WriteSchemaExportBuffer("DECLARE\r\n  p VARCHAR2(255);\r\nBEGIN \r\n  SELECT USER INTO p FROM DUAL;\r\n  EXECUTE IMMEDIATE 'ALTER SESSION SET CURRENT_SCHEMA = ' || p;\r\nEND;\r\n/", false);
      }
    }




    protected override object RetrieveProviderSpecificValue(IList<IDbColumn> columns, DbDataReader reader, int field)
    {
      // Readers are built lazily on the first row and appended, so a field's slot exists only
      // after every lower field has been seen; later rows reuse the cached delegate.
      if (this.retrieveDataMethods.Count <= field)
      {
        // Non-binary numeric values are read as strings.
        if (columns[field].DataType.IsNumeric && !columns[field].DataType.IsBinary)
        {
          this.retrieveDataMethods.Add(new RetrieveDataMethod(this.RetrieveAsString));
        }
        else if (columns[field].DataType.IsText || columns[field].DataType.IsString || columns[field].DataType.Name == "ROWID" || columns[field].DataType.Name == "UROWID")
        {
          this.retrieveDataMethods.Add(new RetrieveDataMethod(this.RetrieveAsString));
        }
        else if ((columns[field].DataType.IsBlob || columns[field].DataType.IsBinary) && columns[field].DataType.Name != "BFILE")
        {
          this.retrieveDataMethods.Add(new RetrieveDataMethod(this.RetrieveAsBinGetVal));
        }
        else if (columns[field].DataType.Name == "BFILE")
        {
          retrieveDataMethods.Add(
            delegate (DbDataReader locReader, int locField)
            {
              // BFILE values are wrapped as a BFileName built from the provider's OracleBFile.
              return new Devart.SytaTor.DbObjectControllers.Oracle.BFileName((OracleBFile)locReader.GetProviderSpecificValue(locField));
            }
          );
        }
        else if (!((DbColumnType)((OracleColumnType)columns[field].DataType)).IsKnownType)
        {
          // Types the model does not know are exported as null.
          this.retrieveDataMethods.Add(
            delegate (DbDataReader locReader, int locField)
            {
              return DBNull.Value;
            });
        }
        else
        {
          // A null entry tells the lookup below to return the provider-specific value unchanged.
          this.retrieveDataMethods.Add(null);
        }
      }
      if (reader.IsDBNull(field))
      {
        // A null in a variable-length column still adds 4 bytes to currentBufferSize.
        if (this.isVarLengthColumn[field])
          this.currentBufferSize += 4;
        return DBNull.Value;
      }
      else if (this.retrieveDataMethods[field] != null)
      {
        return this.retrieveDataMethods[field](reader, field);
      }
      else
      {
        return reader.GetProviderSpecificValue(field);
      }
    }




    /// <summary>
    /// Estimates the bytes in one row and marks the variable-length columns. For example, CHAR(20)
    /// adds 40 and NUMBER(10) adds 10*2+4=24. An unknown type adds 4 and is marked variable-length;
    /// a known type not listed in the switch adds nothing and is also marked.
    /// </summary>
    protected override long AnalyzeRowSize(IList<IDbColumn> columns)
    {
      long result = 0;
      this.isVarLengthColumn.Clear();
      for (int i = 0; i < columns.Count; i++)
      {
        OracleColumn col = (OracleColumn)columns[i];
        OracleColumnType type = (OracleColumnType)col.DataType;
        if (type.IsKnownType)
          this.isVarLengthColumn.Add(false);
        else
        {
          this.isVarLengthColumn.Add(true);
          result += 4;
          continue;
        }
        switch ((string)(DbColumnType)type)
        {
          case "CHAR":
          case "NCHAR":
            result += type.Length * 2;
            break;
          case "BFILE":
            result += 500;
            break;
          case "RAW":
            result += type.Length;
            break;
          case "NUMBER":
            // NUMBER without precision counts only 4 bytes.
            result += ((long)(type.Precision ?? 0)) * 2 + 4;
            break;
          case "FLOAT":
          case "BINARY_FLOAT":
          case "BINARY_DOUBLE":
            // FLOAT(126) counts (126+2)*2 = 256 bytes.
            result += ((type.Precision ?? 0) + 2) * 2;
            break;
          case "DATE":
            result += Marshal.SizeOf(typeof(OracleDate));
            break;
          case "TIMESTAMP":
          case "TIMESTAMP WITH LOCAL TIME ZONE":
          case "TIMESTAMP WITH TIME ZONE":
            result += Marshal.SizeOf(typeof(OracleTimeStamp));
            break;
          case "INTERVAL YEAR TO MONTH":
            result += Marshal.SizeOf(typeof(OracleIntervalYM));
            break;
          case "INTERVAL DAY TO SECOND":
            result += Marshal.SizeOf(typeof(OracleIntervalDS));
            break;
          case "ROWID":
            result += 20;
            break;
          case "UROWID":
            result += 4000;
            break;
          default:
            this.isVarLengthColumn[i] = true;
            break;
        }
      }
      return result;
    }

    protected override void AbortReader(IDataReader reader, IDbCommandExtension command)
    {
      // The command is cancelled before the reader is closed, and the finally block still closes
      // the reader if Cancel throws.
      try
      {
        if (command != null)
          ((IDbCommand)command).Cancel();
      }
      finally
      {
        if (reader != null && !reader.IsClosed)
          reader.Close();
      }
    }

    protected override void WriteSessionParameters()
    {
      // The connect line, then the schema switch, are written before BeginScript, so they come
      // ahead of the script body.
      if (SytaTorUtils.GetOptionValue<bool>(SchemaExportTemplate.Options, "IncludeConnectCommand"))
      {
        WriteOutputBuffer(Environment.NewLine);
        ScriptBuilderOutput.ProcessCustomStatement(GetConnectCommandText(ConnectionSupport), 0);
      }
      if (SytaTorUtils.GetOptionValue<bool>(SchemaExportTemplate.Options, "IncludeUseDatabase"))
      {
        WriteOutputBuffer(Environment.NewLine, false);
        WriteOutputBuffer(Environment.NewLine, false);
        if (SytaTorUtils.GetOptionValue<bool>(SchemaExportTemplate.Options, "GenerateComments"))
          WriteOutputBuffer(OracleSR.CommentUse, false);
        // The schema name is quoted so Oracle keeps its exact case.
        WriteOutputBuffer(string.Format(System.Globalization.CultureInfo.InvariantCulture, "ALTER SESSION SET CURRENT_SCHEMA = \"{0}\"", SchemaExportTemplate.Database), false);
        WriteOutputBuffer(";", false);
      }
      WriteOutputBuffer(Environment.NewLine);
      ScriptBuilderOutput.BeginScript(ScriptType.SchemaExport, ConnectionSupport.ServerInformation, true);
    }

    protected override void PrepareDmlColumnInfos(IList<IDbColumn> columns)
    {
      base.PrepareDmlColumnInfos(columns);
      for (int i = 0; i < columns.Count; i++)
      {
        IDbColumn column = columns[i];
        OracleColumnType columnType = column.DataType as OracleColumnType;
        // Negative DataLength values are skipped; the cast expects ExtendedProperties to be a
        // Dictionary.
        if (columnType != null && columnType.DataLength >= 0)
        {
          ((Dictionary<string, object>)CurrentDmlColumnInfos[i].ExtendedProperties)["DataLength"] = columnType.DataLength;
        }
      }
    }

    protected override void PrepareObjectsForComparer(List<IDbObject> sourceObjects, List<IDbObject> targetObjects)
    {
      base.PrepareObjectsForComparer(sourceObjects, targetObjects);
      // Objects that a materialized view, materialized view log or XML schema generates are
      // removed, so only the object that creates them is exported.
      IEnumerable<IDbObject> materializedViews = sourceObjects.Where(
        dbObject => dbObject.ObjectType == "MaterializedView" ||
          dbObject.ObjectType == "MaterializedViewLog" ||
          dbObject.ObjectType == "XmlSchema");
      sourceObjects.RemoveAll(dbObject => materializedViews.Any(initiator => OracleDbObjectUtils.IsAutogenerated(dbObject, initiator)));
    }




    /// <summary>
    /// Builds a SQL*Plus CONNECT line from the connection string. With Direct on, server host, port
    /// 1521, Sid orcl, user user1, no password written and SysDba mode, it gives "CONNECT
    /// user1@host:1521/orcl AS SysDba;". Without Direct, only the Server value follows the @ sign.
    /// </summary>
    private string GetConnectCommandText(IDataConnectionSupport connectionSupport)
    {
      OracleConnectionStringBuilder builder = new OracleConnectionStringBuilder(connectionSupport.ConnectionString);
      string password = SytaTorUtils.GetOptionValue<bool>(SchemaExportTemplate.Options, "WritePasswordForConnectCommand") ? ("/" + builder.Password) : string.Empty;
      // Sid is used only in Direct mode and only when it is set; otherwise ServiceName is used.
      string serviceName = builder.Direct && !string.IsNullOrEmpty(builder.Sid) ? builder.Sid : builder.ServiceName;
      string server = builder.Direct ? string.Format("{0}:{1}/{2}", builder.Server, builder.Port, serviceName) : builder.Server;
      string connectMode = builder.ConnectMode == OracleConnectMode.Default ? string.Empty : (" AS " + builder.ConnectMode.ToString());
      return string.Format("CONNECT {0}{1}@{2}{3};", builder.UserId, password, server, connectMode);
    }
  }
}
