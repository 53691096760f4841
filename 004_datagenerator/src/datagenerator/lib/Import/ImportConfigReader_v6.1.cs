/*
 * Loads a connection definition from XML into a ConnectionInfo. Load scans for a ConnectionModel
 * element, whose following node is deserialized by a serializer resolved from the container to get
 * the connection string. It then passes the Settings subtree node by node to ReadElement and
 * finally sets the server from GetDataSource.
 */
using System.Xml;
using Devart.Shell;
using Devart.Shell.Common.ObjectSerializer;
using Connections;

namespace ModernConfig
{
    internal class ModernSettingsReader : ConfigCore.SettingsReaderBase
    {
        public ModernSettingsReader(Devart.Shell.IIocContainer container)
          : base(container)
        {
            Core.Hooks.Hooks2.Touch();
        }

        internal override void Load(XmlTextReader reader, ConnectionInfo info)
        {
            while (reader.Read())
            {
                if (reader.Name == "ConnectionModel")
                {
                    // Steps past the ConnectionModel node so deserialization starts at the node
                    // after it.
                    reader.Read();
                    info.ConnectionString = ReadConnectionString(reader);
                }

                if (reader.Name == "Settings")
                {
                    // The subtree reader keeps ReadSettings inside this element; disposing it
                    // leaves the outer reader at the element's end.
                    using (XmlReader subtree = reader.ReadSubtree())
                    {
                        ReadSettings(subtree, info);
                    }
                    // Nodes after Settings are never read.
                    break;
                }
            }

            // Runs even when neither element was found.
            info.SetServer(GetDataSource(info));
        }

        private void ReadSettings(XmlReader reader, Connections.ConnectionInfo info)
        {
            while (reader.Read())
            {
                ReadElement(reader, info);
            }
        }

        private string ReadConnectionString(XmlReader reader)
        {
            using (XmlStorageGeneral storage = new XmlStorageGeneral(reader, null))
            {
                return Container.Resolve<Devart.SytaTor.IDataConnectionModelSerializer>()
                    .Deserialize(storage).ConnectionString;
            }
        }
    }
}
