using System.IO;
using System.Linq;
using System.Xml.Linq;
using Devart.Shell;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Oracle.Helpers;
using Devart.SytaTor.DataGeneration.Oracle.Options;
using Devart.SytaTor.Oracle;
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

    [Fact]
    public void AnOldProjectOfTheOracleProviderOpensThroughTheOracleFactoryWithTheOracleOptionTypes()
    {
      string file = Path.Combine(Path.GetTempPath(), "sytator_oracle_old_" + System.Guid.NewGuid().ToString("N") + ".dgen");
      new XDocument(new XElement("DocSerializeModel", new XAttribute("Version", "5"), new XAttribute(XNamespace.Xmlns + "xsi", Xsi),
        new XElement("Settings", new XElement("Provider", Devart.SytaTor.Constants.OracleProviderId)),
        new XElement("Tables", new XElement("Table", new XAttribute("Name", "docs"), new XAttribute("FullName", "\"s\".\"docs\""),
          new XElement("Column", new XAttribute("Name", "body"), new XElement("DataType", new XAttribute("Name", "BLOB")), new XElement("Generator", "FilesFolderGenerator"),
            new XElement("GeneratorOptions", new XAttribute(Xsi + "type", "FilesFolderGeneratorOptions"))))))).Save(file);
      IocContainer root = new IocContainer();
      root.SetDefaultNativeContainer();
      ServiceManager.RegisterService<IIocContainer>(root);
      try
      {
        new OracleProviderIocRegistration().Register(root);
        new Devart.SytaTor.DataGeneration.Oracle.Module().Attach(null);

        Assert.Null(new global::DataGeneration.Support.DataGeneratorDocumentFactory().CreateDocument(file, null));
        var document = (DgDocument)new yrJN.OracleDgDocumentFactory().CreateDocument(file, null);

        Assert.IsType<Devart.SytaTor.DataGeneration.Options.OracleFilesFolderGeneratorOptions>(document.Tables.Single().Columns.Single().Options);
      }
      finally
      {
        ServiceManager.UnloadAllServices(true);
        File.Delete(file);
      }
    }
  }
}
