/*
 * Reads the pre-6.1 format. It scans for the first Settings element and reads that subtree for
 * ConnectionString plus the shared elements, then sets the server from the connection string's
 * Data Source.
 */
using System.Xml;

namespace LegacyConfig
{
    internal class LegacySettingsReader : ConfigCore.SettingsReaderBase
    {
        protected const string ConnectionString = "ConnectionString";

        public LegacySettingsReader(Devart.Shell.IIocContainer container)
          : base(container)
        {
            Core.Hooks.Hooks2.Touch();
        }

        internal override void Load(XmlTextReader reader, Connections.ConnectionInfo info)
        {
            while (reader.Read())
            {
                if (reader.Name == "Settings")
                {
                    using (XmlReader subtree = reader.ReadSubtree())
                    {
                        ReadSettings(subtree, info);
                    }
                    // Only the first Settings element is read; disposing the subtree reader leaves
                    // the outer reader at that element's end.
                    break;
                }
            }

            // This runs even when no Settings element was found. If ConnectionString is still
            // empty, GetDataSource throws and the load yields null.
            info.SetServer(GetDataSource(info));
        }

        private void ReadSettings(XmlReader reader, Connections.ConnectionInfo info)
        {
            while (reader.Read())
            {
                if (reader.Name == ConnectionString)
                {
                    info.ConnectionString = reader.ReadString();
                }
                else
                {
                    ReadElement(reader, info);
                }
            }
        }
    }
}
