/*
 * Registers the readers that load MySQL column metadata and prepares the models they attach to.
 * FillReaders gives a table or view parent a single column reader bound to it; for any other
 * parent it adds metadata readers for all tables and views plus column readers that depend on them
 * by name. PrepareReaders adds a table or view parent to the context, or for a server parent
 * builds a database model from the default database and makes it the root. Column readers later
 * resolve each row's parent through the collection of their object type.
 */
using System;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.MySql;
using Devart.SytaTor.Repository;
using Devart.Shell;

namespace DataGeneration.Support
{
    /// <summary> Represents a <see cref="IServerReaderProvider"/> implemetation for MySQL. </summary>
    internal class ColumnReaderProvider : IServerReaderProvider
    {
        /// <summary> Fills the specified context. </summary>
        /// <param name="context">The context.</param>
        public void FillReaders(IServerReaderContext context)
        {
            // A single table or view gets one bound column reader, which may use SHOW FULL COLUMNS
            // when the information schema is unsupported.
            if (context.Parent.Type == DbObjectType.Table || context.Parent.Type == DbObjectType.View) {
                AddColumnReader(context, context.Parent);
                return;
            }
            AddTableReaders(context);
            AddViewReaders(context);
        }

        /// <summary> Gets the server model. </summary>
        /// <param name="location">The location.</param>
        /// <returns>The server model.</returns>
        public IDbObjectModel GetServerModel(ILocation location)
        {
            return new MySqlServerModel(location);
        }

        /// <summary> Prepares the specified connection. </summary>
        /// <param name="connection">The DataConnectionSupport.</param>
        /// <param name="context">The context.</param>
        public void PrepareReaders(IDataConnectionSupport connection, IServerReaderContext context)
        {
            // Table and view parents are added as models so a bound column reader can register its
            // columns under them.
            if (context.Parent.Type == DbObjectType.Table) {
                context.AddModel(context.Parent);
                return;
            }
            if (context.Parent.Type == DbObjectType.View) {
                context.AddModel(context.Parent);
                return;
            }
            if (context.Parent.Type == DbObjectType.Server) {
                // The database model is named from the context's default database and shares the
                // server's location.
                MySqlDatabaseModel database = new MySqlDatabaseModel(new ObjectModelName(context.NameConverter, null) {
                    Parts = { { "Database", context.DefaultDatabase } }
                }, context.Parent.Location);
                // Both the root and parent identifiers point at the server, making the database a
                // direct child of it.
                database.RootUID = database.ParentUID = context.Parent.UID;
                database.Parent = new DbObjectReference() {
                    Type = DbObjectType.Server,
                    Object = context.Parent
                };
                context.SetRootModel(database);
                context.AddModel(database);
            }
        }

        void AddTableReaders(IServerReaderContext context)
        {
            TableMetadataReader tableReader = new TableMetadataReader();
            context.AddReader(tableReader);
            // Without the information schema only table metadata is read here; no bulk column
            // reader is added for tables.
            if (context.ServerInfo.IsPropertySupported("SupportsInformationSchema")) {
                ColumnReaderBase columnReader = ColumnReaderBase.CreateReaderForType(context.ServerInfo, DbObjectType.Table);
                // The column reader records the table reader's name as a dependency; it finds each
                // row's parent table in the collection of its object type.
                columnReader.AddDependency(tableReader.Name);
                context.AddReader(columnReader);
            }
        }

        void AddColumnReader(IServerReaderContext context, IDbObjectModel model)
        {
            context.AddReader(ColumnReaderBase.CreateReader(context.ServerInfo, model));
        }

        void AddViewReaders(IServerReaderContext context)
        {
            // Views, their metadata reader included, are read only when the information schema is
            // supported.
            if (context.ServerInfo.IsPropertySupported("SupportsInformationSchema")) {
                ViewMetadataReader viewReader = new ViewMetadataReader();
                context.AddReader(viewReader);
                ColumnReaderBase columnReader = ColumnReaderBase.CreateReaderForType(context.ServerInfo, DbObjectType.View);
                columnReader.AddDependency(viewReader.Name);
                context.AddReader(columnReader);
            }
        }
    }
}
