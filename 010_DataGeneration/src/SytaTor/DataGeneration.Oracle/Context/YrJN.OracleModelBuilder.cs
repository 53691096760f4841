using System;
using System.Data;
using System.Data.Common;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.Oracle;
using Devart.SytaTor.Oracle;

namespace yrJN
{
  internal class OracleSchemasLoader : BrlK
  {
    public OracleSchemasLoader() : base("Schemas")
    {
    }

    public override string GetQuery(string cond)
    {
      currentSchema = cond;
      return JrlB("Schema", cond);
    }

    public override void BeforeFetch()
    {
      base.BeforeFetch();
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
      OracleSchemaModel oracleSchemaModel = new OracleSchemaModel(objectModelName, lr9x());
      oracleSchemaModel.Members.LoadUpMask = DbObjectType.Schema;
      AddSchemaModel(oracleSchemaModel);
    }

    private void AddSchemaModel(IDbObjectModel node)
    {
      if (string.Equals(node.Name, currentSchema, StringComparison.Ordinal))
      {
        Context.SetRootModel(node);
      }
      node.Parent = new DbObjectReference
      {
        Type = DbObjectType.Server
      };
      pr9R(node, null);
    }

    private IDbObjectModel serverModel;

    private string currentSchema;
  }

  internal class OracleServerLoader : BrlK
  {
    public OracleServerLoader()
        : base("Server")
    {
    }

    public override string GetQuery(string cond)
    {
      return "SELECT USER FROM \"PUBLIC\".dual";
    }

    public override void Read(IDataReader reader)
    {
      OracleServerModel oracleServerModel = (OracleServerModel)Context.GetRootModel(DbObjectType.Server);
      IServerInformation serverInfo = Context.ServerInfo;
      oracleServerModel.ServerVersion = serverInfo.ServerVersionNumber;
      oracleServerModel.ServerName = ((IServerLocation)oracleServerModel.Location).Connection.DataConnection.Name;
      oracleServerModel.CurrentUser = reader.GetString(reader.GetOrdinal("USER"));
    }
  }

  internal class OracleTablesLoader : BrlK
  {
    public OracleTablesLoader() : base("Tables")
    {
    }

    public override void BeforeFetch()
    {
      base.BeforeFetch();
      schemaModel = Context.GetRootModel(DbObjectType.Database);
    }

    public override string GetQuery(string cond)
    {
      return JrlB("Table", cond);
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
      OracleTableModel oracleTableModel = new OracleTableModel(objectModelName, lr9x());
      oracleTableModel.Parent = wr9B(schemaModel.Name, DbObjectType.Database, null);
      oracleTableModel.Parent.Object = schemaModel;
      pr9R(oracleTableModel, null);
    }

    private IDbObjectModel schemaModel;
  }

  internal class OracleViewsLoader : BrlK
  {
    public OracleViewsLoader() : base(LoaderName)
    {
    }

    public override string GetQuery(string cond)
    {
      return JrlB("View", cond);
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
      OracleViewModel oracleViewModel = new OracleViewModel(objectModelName, lr9x());
      oracleViewModel.Parent = wr9B(schemaModel.Name, DbObjectType.Database, null);
      oracleViewModel.Parent.Object = schemaModel;
      pr9R(oracleViewModel, null);
    }

    private IDbObjectModel schemaModel;

    public static string LoaderName = "Views";
  }
}
