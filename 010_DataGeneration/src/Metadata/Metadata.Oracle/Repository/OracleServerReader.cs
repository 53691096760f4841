/*
 * Registers the chain of Oracle metadata readers that load tables and their columns, constraints,
 * indexes and triggers, and creates the server-level object model. FillReaders accepts a server,
 * table or view parent and builds the same reader tree for each. Every reader after the first is
 * linked to its parent reader by name through SetParent and is added to the context after that
 * parent.
 */
using System;
using Devart.SytaTor.DbObjectModels.Oracle;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.Oracle.Repository
{
    internal class OracleServerReader : IServerReaderProvider
    {
        private IServerInformation serverInfo;
        public void PrepareReaders(IDataConnectionSupport connectionSupport, IServerReaderContext readersContext)
        {
            serverInfo = connectionSupport.ServerInformation;
        }

        public void FillReaders(IServerReaderContext context)
        {
            // Server, table and view parents all get the same table reader chain, so views are
            // read through the table readers as well.
            if ((context.Parent.Type == DbObjectType.Server) || (context.Parent.Type == DbObjectType.Table) || (context.Parent.Type == DbObjectType.View))
            {
                FillTablesReaders(context);
                return;
            }
            // Any other parent type stops reader setup with an exception that names this class and
            // the type.
            throw new NotImplementedException(string.Format("Cannot fill the readers in the {0}. Unknown type {1}",
                typeof(OracleServerReader).FullName, context.Parent.Type));
        }

        private void FillTablesReaders(IServerReaderContext context)
        {
            // The table low reader is the root of the chain and is the only reader added without a
            // parent.
            OracleTablesLowReader tabLowReader = new OracleTablesLowReader();
            context.AddReader(tabLowReader);

            OracleTableIndexesLowReader idxLowReader = new OracleTableIndexesLowReader();
            // The index low reader hangs off the table low reader; the table info, constraint and
            // trigger readers all hang off it in turn.
            idxLowReader.SetParent(tabLowReader.Name);
            context.AddReader(idxLowReader);

            FillTablesFullReaders(context, idxLowReader);
            FillTriggerAddReaders(context, idxLowReader);
        }

        private void FillTablesFullReaders(IServerReaderContext context, OracleTableIndexesLowReader idxLowReader)
        {
            OracleTableInfoReader tabInfoReader = new OracleTableInfoReader();
            tabInfoReader.SetParent(idxLowReader.Name);
            context.AddReader(tabInfoReader);

            OracleTableColumnsReader colReader = new OracleTableColumnsReader();
            // Columns are read under table info rather than directly under the index low reader.
            colReader.SetParent(tabInfoReader.Name);
            context.AddReader(colReader);

            OracleTableConstraintsReader consReader = new OracleTableConstraintsReader();
            consReader.SetParent(idxLowReader.Name);
            context.AddReader(consReader);

            // Full index details are read under the constraints reader, which is added first so
            // its name can be used as the parent.
            OracleTableIndexesReader idxReader = new OracleTableIndexesReader();
            idxReader.SetParent(consReader.Name);
            context.AddReader(idxReader);
        }

        private void FillTriggerAddReaders(IServerReaderContext context, OracleTableIndexesLowReader idxLowReader)
        {
            OracleTableTriggersLowReader trgReader = new OracleTableTriggersLowReader();
            trgReader.SetParent(idxLowReader.Name);
            context.AddReader(trgReader);

            // The advanced trigger reader depends on the low trigger reader, which is registered
            // just before it.
            OracleTableTriggersAdvancedReader triggerAdvReader = new OracleTableTriggersAdvancedReader();
            triggerAdvReader.SetParent(trgReader.Name);
            context.AddReader(triggerAdvReader);
        }

        public IDbObjectModel GetServerModel(ILocation location)
        {
            // A new server model is built for the given location on every call.
            return new OracleServerModel(location);
        }
    }
}
