/*
 * Upgrades a saved data generation XML document to the current format. NeedConvert looks at the
 * version attribute and the document contents and stores its answer in a field that Convert reads.
 * So NeedConvert must be called first on the same instance, or Convert does nothing. When a
 * conversion is needed, Convert sets the current version and then runs every step, whichever check
 * triggered it. The steps move the connection string into a new ConnectionModel element and
 * rewrite the xsi:type of old enum item and generator option elements to MySQL-specific type
 * names.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.MySql;
using Devart.SytaTor.DataGeneration.Options;
using System.Diagnostics.Contracts;
using Devart.SytaTor.DataGeneration.Serialization;
using System.Globalization;

namespace DataGeneration.Support {
    internal sealed class DgenDocumentUpgrader: IDgDocumentConverter {
        private DgDocumentConverter documentConverter;
        /// <summary>
        /// Set by NeedConvert and read by Convert; it is false until NeedConvert runs.
        /// </summary>
        private bool needsConversion;
        private DgRegistrator registrator;

        public DgenDocumentUpgrader(DgRegistrator dgRegistrator) {
            documentConverter = new DgDocumentConverter(dgRegistrator);
            registrator = dgRegistrator;
        }

        public bool NeedConvert(XAttribute versionAttribute) {
            needsConversion = RequiresConversion(versionAttribute);
            return needsConversion;
        }

        public void Convert(XDocument document) {
            if (!needsConversion) {
                return;
            }

            // The Version attribute is overwritten if present and added if not, so the version is
            // set before any contents are rewritten.
            if (document.Root.Attribute("Version") != null) {
                document.Root.Attribute("Version").Value = DocSerializeModel.DgenVersion;
            } else {
                document.Root.Add(new XAttribute("Version", DocSerializeModel.DgenVersion));
            }

            XmlNamespaceManager namespaceManager = new XmlNamespaceManager(new NameTable());
            namespaceManager.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");

            ConvertConnectionSettings(document, namespaceManager);

            ConvertMySqlEnumItems(document, namespaceManager);

            ConvertRealGeneratorOptions(document, namespaceManager);
            ConvertFloatGeneratorOptions(document, namespaceManager);
            ConvertTimeGeneratorOptions(document, namespaceManager);
            ConvertDatabaseTableValuesGeneratorOptions(document, namespaceManager);
        }

        /// <summary>
        /// A missing attribute always needs conversion. Up to version 5, the presence of any enum
        /// item or time, real or float option converts. Below 6, a database table values option
        /// converts. Up to 6, a root without a ConnectionModel child converts. For "5.5" only the
        /// last two checks apply, and above 6 nothing converts.
        /// </summary>
        private bool RequiresConversion(XAttribute versionAttribute) {
            if (versionAttribute == null) {
                return true;
            }

            double version;
            // AllowDecimalPoint alone rejects signs and surrounding whitespace, so values such as
            // "-1" or " 6" count as version 0 and go through every check.
            if (!double.TryParse(versionAttribute.Value, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out version)) {
                version = 0;
            }

            if (version <= 5) {
                XmlNamespaceManager namespaceManager = CreateNamespaceManager();
                if (HasMySqlEnumItems(versionAttribute.Document, namespaceManager) || HasTimeGeneratorOptions(versionAttribute.Document, namespaceManager) || HasRealGeneratorOptions(versionAttribute.Document, namespaceManager) || HasFloatGeneratorOptions(versionAttribute.Document, namespaceManager)) {
                    return true;
                }
            }

            if (version < 6 && HasDatabaseTableValuesGeneratorOptions(versionAttribute.Document, CreateNamespaceManager())) {
                return true;
            }

            if (version <= 6 && LacksConnectionModel(versionAttribute.Document, CreateNamespaceManager())) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The xsi prefix must be registered for the xsi:type predicates in the XPath queries to
        /// resolve. Each call builds a new manager.
        /// </summary>
        private XmlNamespaceManager CreateNamespaceManager() {
            XmlNamespaceManager namespaceManager = new XmlNamespaceManager(new NameTable());
            namespaceManager.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            return namespaceManager;
        }

        private bool HasMySqlEnumItems(XDocument document, XmlNamespaceManager namespaceManager) {
            var element = document.Root.XPathSelectElement("//WeightedListItem/Value[@xsi:type='MySqlEnumItem']", namespaceManager);
            return element != null;
        }

        private void ConvertMySqlEnumItems(XDocument document, XmlNamespaceManager namespaceManager) {
            var elements = document.Root.XPathSelectElements("//WeightedListItem/Value[@xsi:type='MySqlEnumItem']", namespaceManager);
            foreach (var element in elements) {
                // LookupNamespace gives back the XML Schema instance URI, so the existing xsi:type
                // attribute is overwritten with the target type's short name instead of a new
                // unqualified attribute being added.
                element.SetAttributeValue(XName.Get("type", namespaceManager.LookupNamespace("xsi")), typeof(EnumItem).Name);
            }
        }

        private bool HasRealGeneratorOptions(XDocument document, XmlNamespaceManager namespaceManager) {
            var element = document.Root.XPathSelectElement("//GeneratorOptions[@xsi:type='RealGeneratorOptions']", namespaceManager);
            return element != null;
        }

        /// <summary>
        /// Real options become MySqlFloatGeneratorOptions while Float options become
        /// MySqlDoubleGeneratorOptions. No new name equals an old one, so neither rename matches
        /// the other's output, and their order does not matter.
        /// </summary>
        private void ConvertRealGeneratorOptions(XDocument document, XmlNamespaceManager namespaceManager) {
            var elements = document.Root.XPathSelectElements("//GeneratorOptions[@xsi:type='RealGeneratorOptions']", namespaceManager);
            foreach (var element in elements) {
                element.SetAttributeValue(XName.Get("type", namespaceManager.LookupNamespace("xsi")), typeof(MySqlFloatGeneratorOptions).Name);
            }
        }

        private bool HasTimeGeneratorOptions(XDocument document, XmlNamespaceManager namespaceManager) {
            var element = document.Root.XPathSelectElement("//GeneratorOptions[@xsi:type='TimeGeneratorOptions']", namespaceManager);
            return element != null;
        }

        private void ConvertTimeGeneratorOptions(XDocument document, XmlNamespaceManager namespaceManager) {
            var elements = document.Root.XPathSelectElements("//GeneratorOptions[@xsi:type='TimeGeneratorOptions']", namespaceManager);
            foreach (var element in elements) {
                element.SetAttributeValue(XName.Get("type", namespaceManager.LookupNamespace("xsi")), typeof(MySqlTimeGeneratorOptions).Name);
            }
        }

        private bool HasFloatGeneratorOptions(XDocument document, XmlNamespaceManager namespaceManager) {
            var element = document.Root.XPathSelectElement("//GeneratorOptions[@xsi:type='FloatGeneratorOptions']", namespaceManager);
            return element != null;
        }

        private void ConvertFloatGeneratorOptions(XDocument document, XmlNamespaceManager namespaceManager) {
            var elements = document.Root.XPathSelectElements("//GeneratorOptions[@xsi:type='FloatGeneratorOptions']", namespaceManager);
            foreach (var element in elements) {
                element.SetAttributeValue(XName.Get("type", namespaceManager.LookupNamespace("xsi")), typeof(MySqlDoubleGeneratorOptions).Name);
            }
        }

        private bool HasDatabaseTableValuesGeneratorOptions(XDocument document, XmlNamespaceManager namespaceManager) {
            var element = document.Root.XPathSelectElement("//GeneratorOptions[@xsi:type='DatabaseTableValuesGeneratorOptions']", namespaceManager);
            return element != null;
        }

        private void ConvertDatabaseTableValuesGeneratorOptions(XDocument document, XmlNamespaceManager namespaceManager) {
            var elements = document.Root.XPathSelectElements("//GeneratorOptions[@xsi:type='DatabaseTableValuesGeneratorOptions']", namespaceManager);
            foreach (var element in elements) {
                element.SetAttributeValue(XName.Get("type", namespaceManager.LookupNamespace("xsi")), typeof(MySqlDatabaseTableValuesGeneratorOptions).Name);
            }
        }

        /// <summary>
        /// Checks only the root's direct children, unlike the other queries, which search the whole
        /// document with //.
        /// </summary>
        private bool LacksConnectionModel(XDocument document, XmlNamespaceManager namespaceManager) {
            var element = document.Root.XPathSelectElement("./ConnectionModel", namespaceManager);
            return element == null;
        }

        /// <summary>
        /// Both //Settings/ConnectionString and //Settings/Provider must exist, or reading Value
        /// throws NullReferenceException. The ConnectionModel is added as the root's last child;
        /// its entry named Database holds the provider text. Only ConnectionString is removed, and
        /// Provider stays where it is.
        /// </summary>
        private void ConvertConnectionSettings(XDocument document, XmlNamespaceManager namespaceManager) {
            var connectionStringElement = document.Root.XPathSelectElement("//Settings/ConnectionString");
            var connectionString = connectionStringElement.Value;
            var provider = document.Root.XPathSelectElement("//Settings/Provider").Value;

            var connectionModel = new XElement("ConnectionModel");

            var connectionStringValue = new XElement("PropertyValue", new XAttribute("Name", "ConnectionString"));
            connectionStringValue.Value = connectionString;
            connectionModel.Add(connectionStringValue);

            var databaseValue = new XElement("PropertyValue", new XAttribute("Name", "Database"));
            databaseValue.Value = provider;
            connectionModel.Add(databaseValue);

            document.Root.Add(connectionModel);

            connectionStringElement.Remove();
        }
    }
}
