/*
 * Lists database names as tree children, ignoring the parent and expansion flag, so every request
 * gets the same list from the connection support.
 */
using System.Collections;
using System.Collections.Generic;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects;
using Devart.Shell;

namespace Databases
{
    internal class DatabaseHierarchy : DataConnectionHierarchy
    {
        public DatabaseHierarchy(IDataConnectionSupport connectionSupport) : base(connectionSupport, false)
        {
        }

        public override SchemaType SchemaType
        {
            get { return SchemaType.All; }
        }

        protected override System.Collections.IList DoCreateChildren(object parent, bool expanding, IAsyncOperation operation)
        {
            // Copies the names into a new ArrayList; the cast throws InvalidCastException if the
            // returned names are not an ICollection.
            return new ArrayList((ICollection)connectionSupport.GetDatabaseNames(false));
        }

        protected override INode CreateNode(INode parent, object host)
        {
            // Each child host, a database name from DoCreateChildren, is wrapped in a
            // DatabaseNode.
            return new ubUGwbmhZUYB3xIubJ.DatabaseNode(host);
        }

        protected override object GetObjectId(object host)
        {
            // The host value itself is the identity, so two equal names count as the same node.
            return host;
        }
    }
}
