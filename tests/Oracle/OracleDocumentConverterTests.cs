using System.Linq;
using System.Xml.Linq;
using Devart.Shell;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Oracle.Helpers;
using Xunit;

namespace Tests.Oracle
{
  public class OracleDocumentConverterTests
  {
    private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

    private static XDocument Project(string version, params string[] optionTypes)
    {
      return new XDocument(new XElement("DataGenerationDocument", new XAttribute("Version", version), new XAttribute(XNamespace.Xmlns + "xsi", Xsi),
        optionTypes.Select(type => new XElement("GeneratorOptions", new XAttribute(Xsi + "type", type)))));
    }

    [Fact]
    public void OldProjectsGetTheOracleOptionTypes()
    {
      var converter = new OracleDgDocumentConverter(new DgRegistrator(new IocContainer()));
      XDocument old = Project("5", "FilesFolderGeneratorOptions", "DatabaseTableValuesGeneratorOptions", "XmlGeneratorOptions", "IntegerGeneratorOptions");

      Assert.True(converter.NeedConvert(old.Root.Attribute("Version")));
      converter.Convert(old);

      XElement[] options = old.Root.Elements("GeneratorOptions").ToArray();
      Assert.Equal(new[] { "OracleFilesFolderGeneratorOptions", "OracleDatabaseTableValuesGeneratorOptions", "OracleXmlGeneratorOptions", "IntegerGeneratorOptions" },
        options.Select(o => (string)o.Attribute(Xsi + "type")));
      Assert.Equal("true", (string)options[1].Element("IsTable"));

      XDocument current = Project("6", "FilesFolderGeneratorOptions");
      Assert.False(converter.NeedConvert(current.Root.Attribute("Version")));
    }
  }
}
