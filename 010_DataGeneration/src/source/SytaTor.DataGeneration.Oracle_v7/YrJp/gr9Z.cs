using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using yrJN;

namespace Devart.SytaTor.DataGeneration.Oracle.Readers
{
    internal abstract class MetadataReaderBase : gr9Z
    {
        public MetadataReaderBase(string name) : base(name)
        {
        }

        protected string BuildQuery(string objectKind, string schemaName)
        {   
            return OracleMetadataQueries.GetQuery(objectKind, brZb(), ((IServerLocation)lr9x()).Connection.SchemaType, schemaName);
        }
    }
}
