/*
 * Opens the settings file at the given path and reads the root element's Version attribute to pick
 * a reader. The chosen reader fills a new ConnectionInfo, which is returned. The result is null
 * when the version is absent or when an XmlException or InvalidOperationException is raised while
 * reading. Any other exception reaches the caller.
 */
using System;
using System.Xml;
using Connections;

namespace ConfigLoading
{
    internal class ConfigLoader : Resources.IResourceLocator
    {
        internal const string Version = "Version";
        private Devart.Shell.IIocContainer container;

        public ConfigLoader(Devart.Shell.IIocContainer container)
        {
            Core.Hooks.Hooks2.Touch();
            this.container = container;
        }

        public ConnectionInfo LocateResource(string e)
        {
            ConnectionInfo info = new ConnectionInfo();
            try
            {
                using (XmlTextReader reader = new XmlTextReader(e, new System.IO.StreamReader(e)))
                {
                    // A null resolver stops the reader from fetching external DTDs or entities
                    // named in the file.
                    reader.XmlResolver = null;
                    reader.WhitespaceHandling = WhitespaceHandling.None;
                    reader.MoveToContent();

                    string version = reader.GetAttribute(Version);
                    if (string.IsNullOrEmpty(version))
                        return null;

                    // A string such as "6" or "abc" makes the Version constructor throw an
                    // argument or format exception, which is rethrown rather than turned into
                    // null.
                    System.Version v = new System.Version(version);
                    ConfigCore.SettingsReaderBase settingsReader = null;
                    // "6.1" and "6.1.0" both select the modern reader, because a missing build
                    // part compares lower than 0. "6.0.9" selects the legacy reader.
                    if (v >= new System.Version("6.1"))
                    {
                        settingsReader = new ModernConfig.ModernSettingsReader(container);
                    }
                    else
                    {
                        settingsReader = new LegacyConfig.LegacySettingsReader(container);
                    }

                    settingsReader.Load(reader, info);
                }
            }
            catch (Exception ex)
            {
                // This also covers the InvalidOperationException that GetDataSource throws for an
                // empty connection string.
                if (ex is XmlException || ex is InvalidOperationException)
                {
                    return null;
                }
                else
                {
                    throw;
                }
            }

            return info;
        }
    }
}
