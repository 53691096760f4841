/*
 * Upgrades saved data-generation XML documents of version 5 or lower so that generic generator
 * option entries name their Oracle-specific option types instead. NeedConvert parses the version
 * attribute, scans the owning document for any of five xsi:type values, and stores the outcome in
 * a field. Convert then rewrites the document only when that stored outcome is true, so
 * NeedConvert must run first on the same instance. Each check and each rewrite uses an XPath query
 * with the xsi prefix bound to the XML Schema instance namespace.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Oracle.Helpers
{
	internal sealed class OracleDgDocumentConverter : IDgDocumentConverter
	{
		private readonly DgDocumentConverter _baseDocumentConverter;
		/// <summary>
		/// Set by NeedConvert and read by Convert; it stays false until NeedConvert is called, so
		/// Convert on a fresh instance returns without changes.
		/// </summary>
		private bool _needConvertResult;

		public OracleDgDocumentConverter(DgRegistrator g)
		{
			_baseDocumentConverter = new DgDocumentConverter(g);
		}

		public bool NeedConvert(XAttribute at)
		{
			// Parsed with the invariant culture so a value such as "4.5" reads the same under any
			// locale; a non-numeric value makes double.Parse throw.
			var version = double.Parse(at.Value, CultureInfo.InvariantCulture);
			// True only when the version is 5 or lower and at least one of the five option types
			// appears. For "6" every term fails on the version test, so no document scan runs,
			// while "4" with a single TextFileGeneratorOptions entry gives true.
			_needConvertResult = version <= 5 && NeedConvertFilesFolderGenerator(at.Document)
				|| version <= 5 && NeedConvertTextFileGenerator(at.Document)
				|| version <= 5 && NeedConvertShuffledTextGenerator(at.Document)
				|| version <= 5 && NeedConvertDbTableColumnValuesGenerator(at.Document)
				|| version <= 5 && NeedConvertXmlGenerator(at.Document);

			return _needConvertResult;
		}

		public void Convert(XDocument d)
		{
			if (!_needConvertResult)
			{
				return;
			}

			XmlNamespaceManager nspc = new XmlNamespaceManager(new NameTable());
			nspc.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");

			// The unprefixed name GeneratorOptions matches only elements in no namespace, at any
			// depth below the root.
			IEnumerable<XElement> filesFolderGeneratorOptions = d.Root.XPathSelectElements("//GeneratorOptions[@xsi:type='FilesFolderGeneratorOptions']", nspc);
			foreach (XElement ffElement in filesFolderGeneratorOptions)
			{
				// Rewrites only when xsi:type is the element's first attribute, because
				// FirstAttribute is the attribute that gets changed; an entry whose type attribute
				// comes later is left as it is.
				if (ffElement.HasAttributes && ffElement.FirstAttribute.Value == "FilesFolderGeneratorOptions")
				{
					// Only the short type name is written, with no namespace or assembly part.
					ffElement.FirstAttribute.Value = typeof(OracleFilesFolderGeneratorOptions).Name;
				}
			}

			var textFileGeneratorOptions = d.Root.XPathSelectElements("//GeneratorOptions[@xsi:type='TextFileGeneratorOptions']", nspc);
			foreach (XElement txtElement in textFileGeneratorOptions)
			{
				if (txtElement.HasAttributes && txtElement.FirstAttribute.Value == "TextFileGeneratorOptions")
				{
					txtElement.FirstAttribute.Value = typeof(Oracle.Options.OracleTextFileGeneratorOptions).Name;
				}
			}

			var shuffledTextGeneratorOptions = d.Root.XPathSelectElements("//GeneratorOptions[@xsi:type='ShuffledTextGeneratorOptions']", nspc);
			foreach (XElement shuffleTxtElement in shuffledTextGeneratorOptions)
			{
				if (shuffleTxtElement.HasAttributes && shuffleTxtElement.FirstAttribute.Value == "ShuffledTextGeneratorOptions")
				{
					shuffleTxtElement.FirstAttribute.Value = typeof(OracleShuffledTextGeneratorOptions).Name;
				}
			}

			var xmlGeneratorOptions = d.Root.XPathSelectElements("//GeneratorOptions[@xsi:type='XmlGeneratorOptions']", nspc);
			foreach (XElement xmlElement in xmlGeneratorOptions)
			{
				if (xmlElement.HasAttributes && xmlElement.FirstAttribute.Value == "XmlGeneratorOptions")
				{
					xmlElement.FirstAttribute.Value = typeof(Oracle.Options.OracleXmlGeneratorOptions).Name;
				}
			}

			var databaseTableValuesGeneratorOptions = d.Root.XPathSelectElements("//GeneratorOptions[@xsi:type='DatabaseTableValuesGeneratorOptions']", nspc);
			foreach (XElement dbTableColumValuesElement in databaseTableValuesGeneratorOptions)
			{
				if (dbTableColumValuesElement.HasAttributes && dbTableColumValuesElement.FirstAttribute.Value == "DatabaseTableValuesGeneratorOptions")
				{
					dbTableColumValuesElement.FirstAttribute.Value = typeof(Oracle.Options.OracleDatabaseTableValuesGeneratorOptions).Name;
					// Converted table-values entries also gain an IsTable child element holding
					// "true", appended after the element's existing children.
					dbTableColumValuesElement.Add(new XElement("IsTable", "true"));
				}
			}
		}

		private bool NeedConvertFilesFolderGenerator(XDocument d)
		{
			var nspc = new XmlNamespaceManager(new NameTable());
			nspc.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");

			// XPathSelectElement returns the first match or null, so a single matching entry
			// anywhere in the document is enough to report true.
			var filesFolderGeneratorOptions = d.Root.XPathSelectElement("//GeneratorOptions[@xsi:type='FilesFolderGeneratorOptions']", nspc);

			return filesFolderGeneratorOptions != null;
		}

		private bool NeedConvertTextFileGenerator(XDocument d)
		{
			var nspc = new XmlNamespaceManager(new NameTable());
			nspc.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");

			var textFileGeneratorOptions = d.Root.XPathSelectElement("//GeneratorOptions[@xsi:type='TextFileGeneratorOptions']", nspc);

			return textFileGeneratorOptions != null;
		}

		private bool NeedConvertShuffledTextGenerator(XDocument d)
		{
			var nspc = new XmlNamespaceManager(new NameTable());
			nspc.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");

			var shuffledTextGeneratorOptions = d.Root.XPathSelectElement("//GeneratorOptions[@xsi:type='ShuffledTextGeneratorOptions']", nspc);

			return shuffledTextGeneratorOptions != null;
		}

		private bool NeedConvertXmlGenerator(XDocument d)
		{
			var nspc = new XmlNamespaceManager(new NameTable());
			nspc.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");

			var xmlGeneratorOptions = d.Root.XPathSelectElement("//GeneratorOptions[@xsi:type='XmlGeneratorOptions']", nspc);

			return xmlGeneratorOptions != null;
		}

		private bool NeedConvertDbTableColumnValuesGenerator(XDocument d)
		{
			var nspc = new XmlNamespaceManager(new NameTable());
			nspc.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");

			var dbTableColumValuesOptions = d.Root.XPathSelectElement("//GeneratorOptions[@xsi:type='DatabaseTableValuesGeneratorOptions']", nspc);

			return dbTableColumValuesOptions != null;
		}
	}
}
