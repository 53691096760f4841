/*
 * Base for readers that fill a ConnectionInfo from an XML settings file. Each subclass implements
 * Load for its own format. Subclasses hand the common CategoryId and DatabaseName elements to
 * ReadElement. They call GetDataSource once the connection string is known, to get the server
 * name.
 */
using System;
using System.Xml;
using Devart.Shell;
using Devart.Shell.Common;
using Connections;

namespace ConfigCore
{
    internal abstract class SettingsReaderBase
    {
        protected const string Settings = "Settings";
        protected const string DataSource = "Data Source";
        protected const string Provider = "Provider";
        protected const string CategoryId = "CategoryId";
        protected const string DatabaseName = "DatabaseName";
        protected Devart.Shell.IIocContainer Container;

        internal abstract void Load(XmlTextReader reader, ConnectionInfo info);

        protected SettingsReaderBase(Devart.Shell.IIocContainer container)
        {
            Core.Hooks.Hooks2.Touch();
            Container = container;
        }

        /// <summary>
        /// An empty connection string throws InvalidOperationException, which ConfigLoader turns
        /// into a null result. If the Data Source key is missing, or the builder rejects the string
        /// (the ArgumentException is logged), this returns null.
        /// </summary>
        protected string GetDataSource(ConnectionInfo info)
        {
            if (string.IsNullOrEmpty(info.ConnectionString))
            {
                throw new InvalidOperationException();
            }

            System.Data.Common.DbConnectionStringBuilder builder = Container.Resolve<System.Data.Common.DbConnectionStringBuilder>();
            try
            {
                builder.ConnectionString = info.ConnectionString;
                if (builder.TryGetValue(DataSource, out object o))
                    return o.ToString();
            }
            catch (ArgumentException ex)
            {
                Tracer.WriteException((Exception)ex);
            }

            return null;
        }

        protected void ReadElement(XmlReader reader, ConnectionInfo info)
        {
            if (reader.Name == CategoryId)
            {
                // Malformed GUID text throws FormatException, which ConfigLoader does not catch
                // and rethrows.
                info.CategoryId = new Guid(reader.ReadString());
            }
            else if (reader.Name == DatabaseName)
            {
                info.Database = reader.ReadString();
            }
        }
    }
}
