/*
 * Lists a connection's tablespaces as tree children, read from its "Tablespaces" property.
 */
using System.Collections;
using System.Collections.Generic;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects;
using Devart.Shell;

namespace Tablespaces
{
    internal class TablespaceHierarchy : DataConnectionHierarchy
    {
        public TablespaceHierarchy(IDataConnectionSupport connectionSupport) : base(connectionSupport, false)
        {
        }

        protected override IList DoCreateChildren(object parent, bool expanding, IAsyncOperation operation)
        {
            // The parent and expansion flag are ignored, and the result is null when the property
            // value is not an IList.
            return connectionSupport.GetProperty("Tablespaces") as IList;
        }
    }

}
