/*
 * Supplies the tablespace tree. Children for any parent come from the connection's Tablespaces
 * property, and are null when that property is not an IList.
 */
namespace q3on
{
    using Devart.SytaTor;
    using Devart.SytaTor.DbObjects;
    using Devart.Shell;
    using System.Collections;

    internal class TablespacesHierarchy : DataConnectionHierarchy
    {
        public TablespacesHierarchy(IDataConnectionSupport connection) : base(connection, false)
        {
        }

        protected override IList DoCreateChildren(object parent, bool refresh, IAsyncOperation operation)
        {
            return (connectionSupport.GetProperty("Tablespaces") as IList);
        }
    }
}
