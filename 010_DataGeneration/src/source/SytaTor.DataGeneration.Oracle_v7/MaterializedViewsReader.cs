/*
 * Turns each row of the materialized view query into an Oracle materialized view model placed
 * directly under the root database model. BeforeFetch caches that root model, and Read uses it for
 * the name, the UIDs and the parent reference, so BeforeFetch has to run before any Read. Models
 * are registered with no parent type.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Repository;
using Devart.Shell;
using Devart.SytaTor.DbObjectModels.Oracle;

namespace Devart.SytaTor.DataGeneration.Oracle.Readers
{
    internal class MaterializedViewsReader : MetadataReaderBase
    {
        private IDbObjectModel databaseModel;

        public MaterializedViewsReader()
            : base("Materialized Views")
        {
        }

        public override void BeforeFetch()
        {
            base.BeforeFetch();
            databaseModel = Context.GetRootModel(DbObjectType.Database);
        }

        public override string GetQuery(string schemaName)
        {
            return BuildQuery("MaterializedView", schemaName);
        }

        public override void Read(IDataReader reader)
        {
            ObjectModelName objectModelName = new ObjectModelName(Context.NameConverter);
            // The Schema part takes the database model's name, so every view built here is named
            // under that model.
            objectModelName.Parts.Add("Schema", databaseModel.Name);
            objectModelName.Parts.Add("Name", reader.GetString(reader.GetOrdinal("object_name")));
            objectModelName.RootUID = (objectModelName.ParentUID = databaseModel.UID);
            OracleMaterializedViewModel oracleMaterializedViewModel = new OracleMaterializedViewModel(objectModelName, GetLocation());
            oracleMaterializedViewModel.Parent = CreateDatabaseObjectReference(databaseModel.Name, DbObjectType.Database, null);
            // Links the reference straight to the cached model instead of leaving it as a name
            // only.
            oracleMaterializedViewModel.Parent.Object = databaseModel;
            RegisterModel(oracleMaterializedViewModel, null);
        }
    }
}
