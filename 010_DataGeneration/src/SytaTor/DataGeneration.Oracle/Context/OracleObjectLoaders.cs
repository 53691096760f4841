/*
 * These loaders turn metadata query rows into Oracle object models. Each one supplies SQL through
 * GetQuery and captures a root model from the shared Context in BeforeFetch. Read then builds one
 * model per row and registers it. The server loader fills in the existing server root. The schema
 * loader creates schema models under the server, and the one matching the requested name becomes a
 * context root. The table and view loaders hang their models under the context's Database root, so
 * that root must be set before they fetch.
 */
using System;
using System.Data;
using System.Data.Common;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.Oracle;
using Devart.SytaTor.Oracle;
using Devart.SytaTor.DataGeneration.Oracle.Readers;
using Devart.SytaTor.Repository;

namespace yrJN
{
  internal class OracleSchemasLoader : MetadataReaderBase
  {
    public OracleSchemasLoader() : base("Schemas")
    {
    }

    public override string GetQuery(string cond)
    {
      // Remembers the requested schema name so that Read can pick it out among the fetched rows,
      // which means GetQuery must run before Read.
      currentSchema = cond;
      return BuildQuery("Schema", cond);
    }

    public override void BeforeFetch()
    {
      base.BeforeFetch();
      // The server root is captured once per fetch and reused as RootUID and ParentUID for every
      // schema row. It must already exist when the fetch starts.
      serverModel = Context.GetRootModel(DbObjectType.Server);
    }

    public override void Read(IDataReader reader)
    {
      ObjectModelName objectModelName = new ObjectModelName(Context.NameConverter)
      {
        Parts = {
          {
            "Name",
            reader.GetString(0)
          }
        }
      };
      objectModelName.RootUID = objectModelName.ParentUID = serverModel.UID;
      OracleSchemaModel oracleSchemaModel = new OracleSchemaModel(objectModelName, GetLocation());
      oracleSchemaModel.Members.LoadUpMask = DbObjectType.Schema;
      AddSchemaModel(oracleSchemaModel);
    }

    private void AddSchemaModel(IDbObjectModel node)
    {
      // The comparison is ordinal and case-sensitive, so a row "HR" matches only a request for
      // "HR", not "hr". Only the matching schema is handed to Context.SetRootModel.
      if (string.Equals(node.Name, currentSchema, StringComparison.Ordinal))
      {
        Context.SetRootModel(node);
      }
      // The parent is given by type alone, with no name, because a schema sits directly under the
      // single server node.
      node.Parent = new DbObjectReference
      {
        Type = DbObjectType.Server
      };
      RegisterModel(node, null);
    }

    private IDbObjectModel serverModel;

    private string currentSchema;
  }

  internal class OracleServerLoader : MetadataReaderBase
  {
    public OracleServerLoader()
        : base("Server")
    {
    }

    public override string GetQuery(string cond)
    {
      // Reads Oracle's USER pseudo-column from DUAL, giving one row with the session user. The
      // cond argument is ignored.
      return "SELECT USER FROM \"PUBLIC\".dual";
    }

    public override void Read(IDataReader reader)
    {
      OracleServerModel oracleServerModel = (OracleServerModel)Context.GetRootModel(DbObjectType.Server);
      IServerInformation serverInfo = Context.ServerInfo;
      oracleServerModel.ServerVersion = serverInfo.ServerVersionNumber;
      // The server name comes from the connection's display name rather than from the query. This
      // requires Location to be an IServerLocation.
      oracleServerModel.ServerName = ((IServerLocation)oracleServerModel.Location).Connection.DataConnection.Name;
      oracleServerModel.CurrentUser = reader.GetString(reader.GetOrdinal("USER"));
    }
  }

  internal class OracleTablesLoader : MetadataReaderBase
  {
    public OracleTablesLoader() : base("Tables")
    {
    }

    public override void BeforeFetch()
    {
      base.BeforeFetch();
      // Every table is placed under this Database root. If it is missing, Read fails when it reads
      // schemaModel.Name.
      schemaModel = Context.GetRootModel(DbObjectType.Database);
    }

    public override string GetQuery(string cond)
    {
      return BuildQuery("Table", cond);
    }

    public override void Read(IDataReader reader)
    {
      ObjectModelName objectModelName = new ObjectModelName(Context.NameConverter)
      {
        Parts = {
          {
            "Schema",
            schemaModel.Name
          },
          {
            "Name",
            reader.GetString(reader.GetOrdinal("TABLE_NAME"))
          }
        }
      };
      objectModelName.RootUID = objectModelName.ParentUID = schemaModel.UID;
      OracleTableModel oracleTableModel = new OracleTableModel(objectModelName, GetLocation());
      // Builds a by-name reference to the schema and then points it at the schema model instance
      // itself.
      oracleTableModel.Parent = CreateDatabaseObjectReference(schemaModel.Name, DbObjectType.Database, null);
      oracleTableModel.Parent.Object = schemaModel;
      RegisterModel(oracleTableModel, null);
    }

    private IDbObjectModel schemaModel;
  }

  internal class OracleViewsLoader : MetadataReaderBase
  {
    public OracleViewsLoader() : base(LoaderName)
    {
    }

    public override string GetQuery(string cond)
    {
      return BuildQuery("View", cond);
    }

    public override void BeforeFetch()
    {
      base.BeforeFetch();
      schemaModel = Context.GetRootModel(DbObjectType.Database);
    }

    public override void Read(IDataReader reader)
    {
      ObjectModelName objectModelName = new ObjectModelName(Context.NameConverter)
      {
        Parts = {
          {
            "Schema",
            schemaModel.Name
          },
          {
            "Name",
            reader.GetString(reader.GetOrdinal("object_name"))
          }
        }
      };
      objectModelName.RootUID = objectModelName.ParentUID = schemaModel.UID;
      OracleViewModel oracleViewModel = new OracleViewModel(objectModelName, GetLocation());
      oracleViewModel.Parent = CreateDatabaseObjectReference(schemaModel.Name, DbObjectType.Database, null);
      oracleViewModel.Parent.Object = schemaModel;
      RegisterModel(oracleViewModel, null);
    }

    private IDbObjectModel schemaModel;

    /// <summary>
    /// This name is read when the loader is constructed, so reassigning it affects only loaders
    /// created afterwards.
    /// </summary>
    public static string LoaderName = "Views";
  }
}
