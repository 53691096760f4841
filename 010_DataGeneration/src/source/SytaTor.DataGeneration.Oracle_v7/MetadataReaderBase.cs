/*
 * Common base for the Oracle metadata readers: BuildQuery asks OracleMetadataQueries for the query
 * text of an object kind, given the server information, the connection's schema type and a schema
 * name.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using DataGeneration.Support;

namespace Devart.SytaTor.DataGeneration.Oracle.Readers
{
    internal abstract class MetadataReaderBase : ServerReaderBase
    {
        public MetadataReaderBase(string name) : base(name)
        {
        }

        protected string BuildQuery(string objectKind, string schemaName)
        {   
            return OracleMetadataQueries.GetQuery(objectKind, GetServerInformation(), ((IServerLocation)GetLocation()).Connection.SchemaType, schemaName);
        }
    }
}
