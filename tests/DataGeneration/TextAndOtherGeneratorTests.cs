using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using ConstantEditors;
using DataGeneration.Formatting;
using DataGeneration.Support;
using Devart.Shell;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Generators.MySql;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql;
using Devart.SytaTor.DataGeneration.MySql.Generators;
using Devart.SytaTor.DataGeneration.MySql.Generators.Base;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DbObjects;
using DevExpress.XtraEditors;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.DataGeneration
{
  public class TextAndOtherGeneratorTests
  {
    private static List<object> Generate<T>(DataGenerator<T> generator, int count)
    {
      return Enumerable.Range(0, count).Select(i => generator.Generate(null)).ToList();
    }

    private static DgColumn Column(string type, int length = 0)
    {
      return new DgColumn(null, new DbColumn { Name = "c", DataType = new DbDataType { Name = type, Length = length } }, true, false, false, false, null);
    }

    private static string ToDotNetRegex(string expression)
    {
      return "^(?:" + expression.Replace("\\D", "[1-9]").Replace("{,", "{0,") + ")$";
    }

    [Fact]
    public void JsonAndXmlValuesParseWithinTheirLengths()
    {
      var jsonOptions = new MySqlJSonGeneratorOptions { MinLength = 20, MaxLength = 300, AllowNulls = true, NullProportion = 20, SeedValue = 1 };
      List<object> json = Generate(new MySqlJsonGenerator(jsonOptions), 300);
      List<object> jsonStrings = Generate(new MySqlJsonStringGenerator(new MySqlJSonGeneratorOptions { MinLength = 2, MaxLength = 40, SeedValue = 2 }), 300);
      List<object> xml = Generate(new MySqlXmlGenerator(new XmlGeneratorOptions { MinLength = 20, MaxLength = 400, SeedValue = 3 }), 300);

      Assert.InRange(json.Count(v => v is DBNull), 30, 90);
      Assert.All(json.OfType<string>().Concat(jsonStrings.Cast<string>()), v => Assert.Equal(JTokenType.Object, JToken.Parse(v).Type));
      Assert.All(json.OfType<string>(), v => Assert.InRange(v.Length, 2, 300));
      Assert.Contains(json.OfType<string>(), v => JToken.Parse(v).Children().Count() > 3);
      Assert.All(jsonStrings.Cast<string>(), v => Assert.InRange(v.Length, 2, 40));
      Assert.All(xml.Cast<string>(), v => Assert.Equal("root", XDocument.Parse(v).Root.Name.LocalName));
      Assert.All(xml.Cast<string>(), v => Assert.InRange(v.Length, 7, 400));
      Assert.Contains(xml.Cast<string>(), v => XDocument.Parse(v).Descendants().Count() > 4);
      Assert.Equal(json, Generate(new MySqlJsonGenerator(new MySqlJSonGeneratorOptions { MinLength = 20, MaxLength = 300, AllowNulls = true, NullProportion = 20, SeedValue = 1 }), 300));
    }

    [Fact]
    public void TwaddleIsMadeOfSentencesWithinTheLengths()
    {
      List<string> values = Generate(new MySqlTwaddleGenerator(new MySqlTwaddleGeneratorOptions { MinLength = 30, MaxLength = 120, SeedValue = 4 }), 200).Cast<string>().ToList();

      Assert.All(values, v => Assert.InRange(v.Length, 30, 120));
      Assert.All(values, v => Assert.Matches("^[A-Z][a-z]+( [a-z]+)*\\.?( [A-Z][a-z]*( [a-z]+)*\\.?)*$", v));
      Assert.True(values.Distinct().Count() > 190);
    }

    [Fact]
    public void TextFileAndFilesFolderValuesComeFromTheFiles()
    {
      string folder = Path.Combine(Path.GetTempPath(), "sytator_dg_files_" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(folder);
      try
      {
        string[] lines = { "first line", "second line is longer than twenty", "third", "fourth line" };
        string textFile = Path.Combine(folder, "lines.txt");
        File.WriteAllLines(textFile, new[] { lines[0], lines[1], string.Empty, lines[2], lines[3] });
        var textOptions = new MySqlTextFileGeneratorOptions { FileName = textFile, MaxLength = 20, SeedValue = 5 };
        List<string> textValues = Generate(new MySqlTextFileGenerator(textOptions), 100).Cast<string>().ToList();
        var uniqueLines = new TextFileGenerator(new MySqlTextFileGeneratorOptions { FileName = textFile, Unique = true, SeedValue = 5 });

        Assert.All(textValues, v => Assert.Contains(v, lines.Select(l => l.Length > 20 ? l.Substring(0, 20) : l)));
        Assert.Equal(4, textValues.Distinct().Count());
        Assert.Equal(lines.OrderBy(l => l), Generate(uniqueLines, 4).Cast<string>().OrderBy(l => l));
        Assert.Throws<InvalidOperationException>(() => uniqueLines.Generate(null));
        Assert.Throws<FileNotFoundException>(() => new TextFileGenerator(new MySqlTextFileGeneratorOptions { FileName = Path.Combine(folder, "none.txt") }).Generate(null));

        string docs = Path.Combine(folder, "docs");
        Directory.CreateDirectory(docs);
        File.WriteAllText(Path.Combine(docs, "a.txt"), "alpha document");
        File.WriteAllText(Path.Combine(docs, "b.txt"), "beta document");
        File.WriteAllBytes(Path.Combine(docs, "c.bin"), new byte[] { 1, 2, 3, 250 });
        var textFolder = new MySqlFilesFolderGeneratorOptions { FolderPath = docs, FileMask = "*.txt", SeedValue = 6 };
        List<string> contents = Generate(new MySqlFilesFolderGenerator(textFolder), 40).Cast<string>().ToList();
        var blobFolder = new MySqlFilesFolderGeneratorOptions { FolderPath = docs, FileMask = "*.bin", SeedValue = 6, ColumnType = new DgColumnType { Name = "BLOB" } };
        var uniqueFiles = new MySqlFilesFolderGenerator(new MySqlFilesFolderGeneratorOptions { FolderPath = docs, Unique = true, SeedValue = 6 });

        Assert.Equal(new[] { "alpha document", "beta document" }, contents.Distinct().OrderBy(c => c));
        Assert.Equal(new byte[] { 1, 2, 3, 250 }, (byte[])new MySqlFilesFolderGenerator(blobFolder).Generate(null));
        Assert.Equal(3, Generate(uniqueFiles, 3).Distinct().Count());
        Assert.Throws<InvalidOperationException>(() => uniqueFiles.Generate(null));
      }
      finally
      {
        Directory.Delete(folder, true);
      }
    }

    [Fact]
    public void PasswordsFollowTheirLengthAndCharacterClasses()
    {
      var options = new PasswordGeneratorOptions { MinLength = 10, MaxLength = 14, UseSpecialCharacters = true, SeedValue = 7 };
      List<string> passwords = Generate(new MySqlPasswordGenerator(options), 300).Cast<string>().ToList();
      var digitsOnly = new PasswordGeneratorOptions { MinLength = 6, MaxLength = 6, UseLowerCase = false, UseUpperCase = false, SeedValue = 7 };

      Assert.All(passwords, p => Assert.InRange(p.Length, 10, 14));
      Assert.All(passwords, p => Assert.Matches("^(?=.*[a-z])(?=.*[A-Z])(?=.*[0-9])(?=.*[!#$%&*+\\-=?@^_~])[A-Za-z0-9!#$%&*+\\-=?@^_~]+$", p));
      Assert.Equal(300, passwords.Distinct().Count());
      Assert.All(Generate(new MySqlPasswordGenerator(digitsOnly), 100).Cast<string>(), p => Assert.Matches("^[0-9]{6}$", p));
    }

    [Fact]
    public void IP4AddressesAndBirthDatesAreValid()
    {
      List<string> addresses = Generate(new MySqlIP4AddressGenerator(new IP4AddressGeneratorOptions { Unique = true, SeedValue = 8 }), 500).Cast<string>().ToList();
      var birthOptions = new BirthDateGeneratorOptions { MinAge = 20, MaxAge = 30, AllowNulls = true, NullProportion = 10, SeedValue = 8 };
      List<object> births = Generate(new MySqlBirthDateGenerator(birthOptions), 1000);
      Func<DateTime, int> age = d => DateTime.Today.Year - d.Year - (DateTime.Today < d.AddYears(DateTime.Today.Year - d.Year) ? 1 : 0);

      Assert.All(addresses, a => Assert.Matches("^(25[0-5]|2[0-4]\\d|1\\d\\d|[1-9]?\\d)(\\.(25[0-5]|2[0-4]\\d|1\\d\\d|[1-9]?\\d)){3}$", a));
      Assert.All(addresses, a => Assert.Equal(a, IPAddress.Parse(a).ToString()));
      Assert.Equal(500, addresses.Distinct().Count());
      Assert.Contains(births, b => b is DBNull);
      Assert.All(births.OfType<DateTime>(), b => Assert.InRange(age(b), 20, 30));
      Assert.All(births.OfType<DateTime>(), b => Assert.Equal(TimeSpan.Zero, b.TimeOfDay));
      Assert.Contains(births.OfType<DateTime>(), b => age(b) == 20);
      Assert.Contains(births.OfType<DateTime>(), b => age(b) == 30);
    }

    [Fact]
    public void ImagesAndBinaryValuesDecodeAndKeepTheirSizes()
    {
      var imageOptions = new ImageGeneratorOptions { MinWidth = 20, MaxWidth = 40, MinHeight = 10, MaxHeight = 15, SeedValue = 9 };
      List<byte[]> images = Generate(new MySqlImageGenerator(imageOptions), 10).Cast<byte[]>().ToList();
      var binaryOptions = new BinaryGeneratorOptions { MinLength = 1, MaxLength = 2, Unique = true, SeedValue = 9 };
      var binary = new MySqlBinaryGenerator(binaryOptions);
      List<byte[]> bytes = Generate(binary, 2000).Cast<byte[]>().ToList();

      Assert.All(images, i => Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, i.Take(4)));
      Assert.All(images, i =>
      {
        using (var image = Image.FromStream(new MemoryStream(i)))
        {
          Assert.InRange(image.Width, 20, 40);
          Assert.InRange(image.Height, 10, 15);
        }
      });
      Assert.All(bytes, b => Assert.InRange(b.Length, 1, 2));
      Assert.Equal(2000, bytes.Select(b => BitConverter.ToString(b)).Distinct().Count());
      Assert.Equal(100, new BinaryGeneratorOptions(null, Column("BLOB")).MaxLength);
      Assert.Equal("258", new BinaryPreviewFormatter().Format(new byte[] { 1, 2 }));
      Assert.Equal(DBNull.Value, new BinaryPreviewFormatter().Format(DBNull.Value));
    }

    [Fact]
    public void StringAndGeometryRegularExpressionValuesMatch()
    {
      var stringOptions = new MySqlRegularExpressionGeneratorOptions { Expression = "[0-9A-Z]+", ColumnMaxSize = 12, Unique = true, SeedValue = 10 };
      List<string> strings = Generate(new MySqlStringRegularExpressionGenerator(stringOptions), 300).Cast<string>().ToList();

      Assert.All(strings, s => Assert.Matches("^[0-9A-Z]{1,12}$", s));
      Assert.Equal(300, strings.Distinct().Count());

      IocContainer root = new IocContainer();
      root.SetDefaultNativeContainer();
      root.CreateContainer(Devart.SytaTor.Constants.MySqlProviderId).RegisterSingletone(typeof(ColumnTypeHelper), typeof(IDgColumnTypeHelper));
      ServiceManager.RegisterService<IIocContainer>(root);
      try
      {
        IIocContainer container = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId);
        var registrator = new MySqlDataGeneratorRegistrator(container);
        Assert.Equal(typeof(MySqlJsonGenerator), registrator.GetGeneratorInfo(Column("JSON")).GeneratorType);
        Assert.Equal(typeof(MySqlStringRegularExpressionGenerator), registrator.GetGeneratorInfo(Column("VARCHAR", 20)).GeneratorType);
        Assert.Equal(typeof(MySqlBinaryGenerator), registrator.GetGeneratorInfo(Column("VARBINARY", 16)).GeneratorType);
        Assert.Equal(typeof(MySqlGeometryRegularExpressionGenerator), registrator.GetGeneratorInfo(Column("LINESTRING")).GeneratorType);
        Assert.Equal(typeof(MySqlTwaddleGenerator), registrator.GetGeneratorInfo(Column("TEXT"), "MySqlTwaddleGenerator").GeneratorType);
        var varchar = (MySqlRegularExpressionGeneratorOptions)registrator.CreateOptions(registrator.GetGeneratorInfo(Column("VARCHAR", 20)), Column("VARCHAR", 20), new DgSettings());
        Assert.Equal("[0-9A-Z]+", varchar.Expression);
        Assert.All(Generate(new MySqlStringRegularExpressionGenerator(varchar), 100).Cast<string>(), v => Assert.Matches("^[0-9A-Z]{1,20}$", v));
        foreach (string typeName in new[] { "POINT", "LINESTRING", "POLYGON", "MULTIPOINT", "MULTILINESTRING", "MULTIPOLYGON", "GEOMETRY", "GEOMETRYCOLLECTION" })
        {
          var options = new MySqlGeometryRegularExpressionGeneratorOptions { Container = container, SeedValue = 11 };
          options.Assign(Column(typeName), null);
          List<string> values = Generate(new MySqlGeometryRegularExpressionGenerator(options), 50).Cast<string>().ToList();

          Assert.StartsWith(typeName == "GEOMETRY" ? string.Empty : typeName + "(", values[0]);
          Assert.All(values, v => Assert.Matches(ToDotNetRegex(options.Expression), v));
          Assert.All(values, v => Assert.Matches("^(GEOMETRYCOLLECTION\\()?(POINT|LINESTRING|POLYGON|MULTIPOINT|MULTILINESTRING|MULTIPOLYGON)\\(.*\\)$", v));
        }
      }
      finally
      {
        ServiceManager.UnloadAllServices(true);
      }
    }

    [Fact]
    public void ConstantGeneratorRepeatsTheOptionsConstant()
    {
      IocContainer root = new IocContainer();
      root.SetDefaultNativeContainer();
      root.CreateContainer(Devart.SytaTor.Constants.MySqlProviderId).RegisterSingletone(typeof(ColumnTypeHelper), typeof(IDgColumnTypeHelper));
      ServiceManager.RegisterService<IIocContainer>(root);
      try
      {
        var registrator = new MySqlDataGeneratorRegistrator(ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId));
        var constants = new List<object>();
        foreach (DgColumn column in new[] { Column("INT"), Column("VARCHAR", 20), Column("TINYINT") })
        {
          GeneratorInfo info = registrator.GetGeneratorInfo(column, "MySqlConstantGenerator");
          var options = (MySqlConstantGeneratorOptions)registrator.CreateOptions(info, column, new DgSettings());
          Assert.All(Generate((MySqlConstantGenerator)registrator.CreateGenerator(info, options), 50), v => Assert.Equal(options.UserDefinedConstant, v));
          constants.Add(options.UserDefinedConstant);
          if (column.DataType.Name == "TINYINT")
          {
            var spin = Assert.IsType<SpinEdit>(new ConstantControlFactory(options).GetUserDefinedConstantControl());
            Assert.Equal(new[] { -128m, 127m }, new[] { spin.Properties.MinValue, spin.Properties.MaxValue });
            Assert.Equal(new[] { -128m, 127m }, new[] { spin.Minimum, spin.Maximum });
          }
        }

        Assert.Equal(new object[] { 0, "a", 0 }, constants);
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
          DgColumn timestamp = Column("TIMESTAMP");
          GeneratorInfo info = registrator.GetGeneratorInfo(timestamp, "MySqlConstantGenerator");
          var options = (MySqlConstantGeneratorOptions)registrator.CreateOptions(info, timestamp, new DgSettings());
          var viewModel = new ConstantControlFactory(options);
          Assert.IsType<TextEdit>(viewModel.GetUserDefinedConstantControl());
          viewModel.UserDefinedConstant = "01.02.2016 10:30:00";
          Assert.Equal(new DateTime(2016, 2, 1, 10, 30, 0), options.UserDefinedConstant);
        }
        finally
        {
          CultureInfo.CurrentCulture = culture;
        }
        Assert.Throws<InvalidOperationException>(() => Generate(new ConstantGenerator(new ConstantGeneratorOptions { Unique = true, UserDefinedConstant = 1 }), 2));
      }
      finally
      {
        ServiceManager.UnloadAllServices(true);
      }
    }
  }
}
