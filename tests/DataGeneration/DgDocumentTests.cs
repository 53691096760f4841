using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;
using DataGeneration.Support;
using Devart.Shell;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.DbObjects;
using Xunit;

namespace Tests.DataGeneration
{
  public class DgDocumentTests : IDisposable
  {
    private static readonly Guid Provider = Devart.SytaTor.Constants.MySqlProviderId;
    private readonly IIocContainer container;
    private readonly string folder = Path.Combine(Path.GetTempPath(), "sytator_dgen_" + Guid.NewGuid().ToString("N"));

    public DgDocumentTests()
    {
      IocContainer root = new IocContainer();
      root.SetDefaultNativeContainer();
      IIocContainerBuilder mySql = root.CreateContainer(Provider);
      mySql.RegisterSingletone(typeof(ColumnTypeHelper), typeof(IDgColumnTypeHelper));
      mySql.RegisterSingletone(typeof(MySqlDataGeneratorRegistrator), typeof(IDgRegistrator));
      mySql.RegisterSingletone(typeof(DgenDocumentUpgrader), typeof(IDgDocumentConverter));
      ServiceManager.RegisterService<IIocContainer>(root);
      container = ServiceManager.GetContainer(Provider);
      Directory.CreateDirectory(folder);
    }

    public void Dispose()
    {
      ServiceManager.UnloadAllServices(true);
      Directory.Delete(folder, true);
    }

    private static DbColumn Column(string name, string type, int length = 0, int? precision = null, int? scale = null, bool nullable = false, bool autoIncrement = false, bool unsigned = false, params string[] values)
    {
      return new DbColumn
      {
        Name = name, Nullable = nullable, IsAutoIncrement = autoIncrement,
        DataType = new DbDataType { Name = type, Length = length, Precision = precision, Scale = scale, IsUnsigned = unsigned, Values = values.Length > 0 ? values.ToList() : null }
      };
    }

    private static DgTable Table(string name, params DbColumn[] columns)
    {
      DgTable table = new DgTable(name, "shop." + name, "shop");
      table.Initialize(columns.Select(c => new DgColumn(table, c, true, false, false, false, null)).ToList(), false, new IDbColumnCollection[0]);
      return table;
    }

    private static Dictionary<string, object> OptionValues(IGeneratorOptions options)
    {
      return options.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
        .Where(p => p.CanWrite && p.GetSetMethod() != null && !p.IsDefined(typeof(XmlIgnoreAttribute), true))
        .ToDictionary(p => p.Name, p => { object v = p.GetValue(options, null); return v is System.Collections.IEnumerable && !(v is string) ? string.Join("|", ((System.Collections.IEnumerable)v).Cast<object>()) : v; });
    }

    private static string Describe(object value)
    {
      if (value is WeightedListRangeItem)
        return Describe(((WeightedListRangeItem)value).From) + "-" + Describe(((WeightedListRangeItem)value).To);
      if (value is IEnumerable<WeightedListItem>)
        return string.Join(",", ((IEnumerable<WeightedListItem>)value).Select(i => (i.Value is IEnumerable<WeightedListItem> ? "[" + Describe(i.Value) + "]" : Describe(i.Value)) + "*" + i.Weight));
      return value + ":" + value.GetType().Name;
    }

    [Fact]
    public void SavedDgenOpensAgainWithTheSameSettingsTablesGeneratorsAndOptionValues()
    {
      DgDocument document = new DgDocument(container, Path.Combine(folder, "new.dgen"), Provider, null);
      document.ConnectionString = "Host=127.0.0.1;Port=3306;User Id=u";
      document.Settings.DatabaseName = "shop";
      document.Settings.AllowNulls = true;
      document.Settings.IncludeNullsPercent = 7;
      document.AddTable(Table("customers",
        Column("id", "int", autoIncrement: true),
        Column("age", "smallint", unsigned: true),
        Column("balance", "decimal", precision: 10, scale: 2),
        Column("created", "datetime"),
        Column("name", "varchar", 50),
        Column("tags", "set", values: new[] { "a", "b" }),
        Column("ratio", "float", nullable: true)));
      document.AddTable(Table("orders", Column("id", "int", autoIncrement: true), Column("started", "time"), Column("code", "varchar", 20)));

      DgColumn id = document.Tables[0].Columns[0];
      ((MySqlIntegerGeneratorOptions)id.Options).MinValue = 10;
      ((MySqlIntegerGeneratorOptions)id.Options).MaxValue = 500;
      ((MySqlFloatGeneratorOptions)document.Tables[0].Columns[6].Options).MinValue = 1.25f;
      DgColumn code = document.Tables[1].Columns[2];
      code.GeneratorInfo = document.Registrator.GetGeneratorInfo(code, "MySqlConstantGenerator");
      code.Options = document.Registrator.CreateOptions(code.GeneratorInfo, code, document.Settings);
      ((ConstantGeneratorOptions)code.Options).UserDefinedConstant = "fixed";
      DgColumn name = document.Tables[0].Columns[4];
      name.GeneratorInfo = document.Registrator.GetGeneratorInfo(name, "MySqlWeightedListGeneratorNestedValues");
      name.Options = document.Registrator.CreateOptions(name.GeneratorInfo, name, document.Settings);
      ((WeightedListGeneratorOptions)name.Options).Values = new List<WeightedListItem>
      {
        new WeightedListItem("x", 3), new WeightedListItem(new WeightedListRangeItem(1, 5), 2),
        new WeightedListItem(new List<WeightedListItem> { new WeightedListItem(7L, 1) }, 4)
      };
      string file = Path.Combine(folder, "shop.dgen");
      document.Save(file);

      DgDocument opened = new DgDocument(container, file, Provider, null);

      Assert.Equal(document.ConnectionString, opened.ConnectionString);
      Assert.Equal("shop", opened.Settings.DatabaseName);
      Assert.True(opened.Settings.AllowNulls);
      Assert.Equal(7, opened.Settings.IncludeNullsPercent);
      Assert.Equal(new[] { "customers", "orders" }, opened.Tables.Select(t => t.Name));
      for (int t = 0; t < document.Tables.Count; t++)
      {
        Assert.Equal(document.Tables[t].Columns.Select(c => c.Name + ":" + c.DataType.Name), opened.Tables[t].Columns.Select(c => c.Name + ":" + c.DataType.Name));
        for (int c = 0; c < document.Tables[t].Columns.Count; c++)
        {
          DgColumn saved = document.Tables[t].Columns[c], read = opened.Tables[t].Columns[c];
          Assert.True(saved.GeneratorInfo != null, saved.Name);
          Assert.Equal(saved.GeneratorInfo.GeneratorType, read.GeneratorInfo.GeneratorType);
          Assert.Equal(saved.Options.GetType(), read.Options.GetType());
          Assert.Equal(OptionValues(saved.Options), OptionValues(read.Options));
        }
      }
      Assert.Equal("MySqlUnsignedSmallIntegerGenerator", opened.Tables[0].Columns[1].GeneratorInfo.Name);
      Assert.Equal(10, ((MySqlIntegerGeneratorOptions)opened.Tables[0].Columns[0].Options).MinValue);
      Assert.Equal(500, ((MySqlIntegerGeneratorOptions)opened.Tables[0].Columns[0].Options).MaxValue);
      Assert.Equal(1.25f, ((MySqlFloatGeneratorOptions)opened.Tables[0].Columns[6].Options).MinValue);
      Assert.Equal("x:String*3,1:Int32-5:Int32*2,[7:Int64*1]*4", Describe(((WeightedListGeneratorOptions)opened.Tables[0].Columns[4].Options).Values));
      Assert.True(opened.Tables[0].Columns[0].IsAutoIncrement);
      Assert.True(opened.Tables[0].Columns[6].Nullable);
      Assert.All(new DgDocumentView(opened).GetPreviewValues(opened.Tables[0].Columns[0]), v => Assert.InRange(int.Parse(v), 10, 500));
      Assert.Equal(3, new DgDocumentView(opened).GetPreviewValues(opened.Tables[0].Columns[0]).Count());

      XElement settings = XDocument.Load(file).Root.Element("Settings");
      Assert.Equal(document.ConnectionString, (string)settings.Element("ConnectionString"));
      Assert.Equal("shop", (string)settings.Element("DatabaseName"));
    }

    private const string OldDgen =
      "<DocSerializeModel Version=\"5\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">" +
      "<Settings><ConnectionString>Host=old;User Id=u</ConnectionString><Provider>MySQL</Provider><DatabaseName>shop</DatabaseName></Settings>" +
      "<Tables><Table Name=\"items\" FullName=\"shop.items\">" +
      "<Column Name=\"ratio\"><DataType Name=\"float\" Length=\"0\" /><Generator>MySqlFloatGenerator</Generator>" +
      "<GeneratorOptions xsi:type=\"RealGeneratorOptions\"><MinValue>1.5</MinValue><MaxValue>9.5</MaxValue></GeneratorOptions></Column>" +
      "<Column Name=\"started\"><DataType Name=\"time\" Length=\"0\" /><Generator>MySqlTimeGenerator</Generator>" +
      "<GeneratorOptions xsi:type=\"TimeGeneratorOptions\" /></Column>" +
      "<Column Name=\"kind\"><DataType Name=\"varchar\" Length=\"10\" />" +
      "<GeneratorOptions xsi:type=\"DatabaseTableValuesGeneratorOptions\" />" +
      "<WeightedList><WeightedListItem><Value xsi:type=\"MySqlEnumItem\">a</Value></WeightedListItem></WeightedList></Column>" +
      "</Table></Tables></DocSerializeModel>";

    [Fact]
    public void OldDgenIsUpgradedByTheUpgrader()
    {
      XDocument xml = XDocument.Parse(OldDgen);
      IDgDocumentConverter converter = container.Resolve<IDgDocumentConverter>(container.Resolve<IDgRegistrator>());

      Assert.True(converter.NeedConvert(xml.Root.Attribute("Version")));
      converter.Convert(xml);

      XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
      Assert.Equal("7", (string)xml.Root.Attribute("Version"));
      Assert.Equal(new[] { "MySqlFloatGeneratorOptions", "MySqlTimeGeneratorOptions", "MySqlDatabaseTableValuesGeneratorOptions" },
        xml.Descendants("GeneratorOptions").Select(e => (string)e.Attribute(xsi + "type")));
      Assert.Equal("EnumItem", (string)xml.Descendants("Value").Single(e => e.Parent.Name == "WeightedListItem").Attribute(xsi + "type"));
      XElement model = xml.Root.Element("ConnectionModel");
      Assert.Equal("Host=old;User Id=u", (string)model.Elements("PropertyValue").Single(e => (string)e.Attribute("Name") == "ConnectionString"));
      Assert.Null(xml.Root.Element("Settings").Element("ConnectionString"));
      Assert.False(converter.NeedConvert(xml.Root.Attribute("Version")));
    }

    [Fact]
    public void OldDgenIsUpgradedWhenOpened()
    {
      string file = Path.Combine(folder, "old.dgen");
      File.WriteAllText(file, OldDgen);

      DgDocument document = new DgDocument(container, file, Provider, null);

      Assert.Equal("Host=old;User Id=u", document.ConnectionString);
      DgTable items = document.Tables.Single();
      MySqlFloatGeneratorOptions ratio = Assert.IsType<MySqlFloatGeneratorOptions>(items.Columns[0].Options);
      Assert.Equal(1.5f, ratio.MinValue);
      Assert.Equal(9.5f, ratio.MaxValue);
      Assert.IsType<MySqlTimeGeneratorOptions>(items.Columns[1].Options);

      document.Save(file);
      XDocument saved = XDocument.Load(file);
      Assert.Equal("7", (string)saved.Root.Attribute("Version"));
      Assert.NotNull(saved.Root.Element("ConnectionModel"));
      Assert.Equal("Host=old;User Id=u", (string)saved.Root.Element("Settings").Element("ConnectionString"));
    }
  }
}
