/*
 * Lists Oracle materialized views as children of the database model when the object tree is
 * fetched. BeforeFetch caches the root database model, and the query text comes from the shared
 * builder for "MaterializedView". Read turns each result row into a materialized view model named
 * by the database name and the row's object_name, and parents it to that database.
 */
namespace OracleMaterializedViews
{
    using DbObjectNodes;
    using Devart.SytaTor;
    using Devart.SytaTor.DbObjectModels;
    using Devart.SytaTor.DbObjectModels.Oracle;
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;

    internal class MaterializedViewsNode : DbObjectNodeBase
    {
        /// <summary>
        /// Set in BeforeFetch and dereferenced in Read, so BeforeFetch must run before any row is
        /// read.
        /// </summary>
        private IDbObjectModel database;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MaterializedViewsNode() : base("Materialized Views")
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void BeforeFetch()
        {
            base.BeforeFetch();
            this.database = base.Context.GetRootModel(DbObjectType.Database);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetQuery(string schemaName) => 
            this.BuildQuery("MaterializedView", schemaName);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Read(IDataReader reader)
        {
            ObjectModelName name = new ObjectModelName(base.Context.NameConverter) { 
                Parts = { 
                    { 
                        "Schema",
                        this.database.Name
                    },
                    { 
                        "Name",
                        reader.GetString(reader.GetOrdinal("object_name"))
                    }
                }
            };
            // Both root and parent point at the database UID, which places each view directly
            // under the database.
            name.RootUID = name.ParentUID = this.database.UID;
            OracleMaterializedViewModel model = new OracleMaterializedViewModel(name, this.GetModelProvider());
            model.Parent = this.CreateReference(this.database.Name, DbObjectType.Database, null);
            model.Parent.Object = this.database;
            this.AddModel(model, null);
        }
    }
}
