/*
 * Holds a URN path with an associated value and tests whether an Object Explorer node matches it,
 * using a rule chosen by the path. Server entries compare two connection strings through the SQL
 * provider's connection model comparer, the databases folder matches on path alone, and databases
 * match on node name.
 */
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using System;
using Devart;
using Devart.SytaTor;
using Devart.SytaTor.Integration.Interfaces;
using Devart.Shell;

namespace Devart.SytaTor.Integration
{
    /// <summary>
    /// Being a struct, a default instance has null UrnPath and Value; Equals on it reaches the
    /// default branch and throws.
    /// </summary>
    struct UrnPathHolder : IUrnPathHolder, IEquatable<INodeInformation>
    {
        public UrnPathHolder(string urnPath, string value)
        {
            UrnPath = urnPath;
            Value = value;
        }

        public string UrnPath
        {
            get;
        }

        public string Value
        {
            get;
        }

        public bool Equals(INodeInformation context)
        {
            bool result;
            switch(this.UrnPath)
            {
                case "Server":
                    // This line runs outside the try, so only exceptions from the parsing below
                    // are turned into false.
                    string connectionStr1 = ObjectExplorerUtils.CreateDbExplorerNode(context).Connection.ConnectionString;
                    try
                    {
                        var connectionBuilder = ServiceManager.GetContainer(Constants.SqlProviderId)
                                                .Resolve<IConnectionModelBuilder>()
                                                .SetConnectionString(this.Value)
                                                .Build();
                        var migratedConnectionBuilder = ServiceManager.GetContainer(Constants.SqlProviderId)
                                                        .Resolve<IConnectionModelBuilder>()
                                                        .SetConnectionString(connectionStr1)
                                                        .Build();
                        // Both connection strings are parsed into connection models and then
                        // compared with CompareServer rather than as raw strings.
                        result = ServiceManager.GetContainer(Constants.SqlProviderId)
                                                .Resolve<IConnectionModelComparer>()
                                                .CompareServer(connectionBuilder, migratedConnectionBuilder);
                    }
                    catch(InvalidConnectionStringException exc)
                    {
                        // An unparsable connection string counts as no match instead of
                        // propagating.
                        result = false;
                    }

                    break;
                case "Server/DatabasesFolder":
                    // Value is ignored here; any node whose UrnPath equals this path exactly, with
                    // case, matches.
                    result = context.UrnPath == (this).UrnPath;
                    break;
                case "Server/Database":
                    // String equality is ordinal, so a database name differing only in case does
                    // not match.
                    result = context.Name == (this).Value;
                    break;
                default:
                    // Any other path is unsupported and throws.
                    throw new NotImplementedException();
            }

            return result;
        }
    }
}
