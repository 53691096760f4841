using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.MySql;
using Xunit;
using static Tests.DataGeneration.TestMySql;

namespace Tests.DataGeneration
{
  public class RegisteredGeneratorPopulationTests : IDisposable
  {
    private const string Database = "sytator_dg_registered";
    private const int Rows = 60;

    private readonly string connectionString;
    private readonly string folder = Path.Combine(Path.GetTempPath(), "sytator-dg-registered");
    private readonly IIocContainer container;

    public RegisteredGeneratorPopulationTests()
    {
      connectionString = TestMySql.ConnectionString;

      IocContainer root = new IocContainer();
      root.SetDefaultNativeContainer();
      new MySqlProviderIocRegistration().Register(root);
      new IocModuleRegistration().Register(root.CreateContainer(Devart.SytaTor.Constants.MySqlProviderId));
      ServiceManager.RegisterService<IIocContainer>(root);
      container = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId);

      Directory.CreateDirectory(folder);
      File.WriteAllText(Path.Combine(folder, "lines.txt"), "alpha\nbeta\ngamma\n");
      File.WriteAllBytes(Path.Combine(folder, "blob.bin"), new byte[] { 1, 2, 3 });
      string codes = string.Join(", ", BusinessCodeGeneratorTests.Generators.Keys.Select(k => k + " VARCHAR(40) NOT NULL"));
      Execute(
        "DROP DATABASE IF EXISTS " + Database,
        "CREATE DATABASE " + Database,
        "CREATE TABLE " + Database + ".colors (id INT NOT NULL PRIMARY KEY, name VARCHAR(20) NOT NULL)",
        "INSERT INTO " + Database + ".colors VALUES (1, 'red'), (2, 'green'), (3, 'blue')",
        "CREATE TABLE " + Database + ".things (id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, " + codes + ", pwd VARCHAR(40) NOT NULL, ip VARCHAR(15) NOT NULL, " +
        "born DATE NOT NULL, photo MEDIUMBLOB NOT NULL, color VARCHAR(20) NOT NULL, tenfold INT NOT NULL, script VARCHAR(20) NOT NULL, " +
        "line VARCHAR(20) NOT NULL, file BLOB NOT NULL)",
        "CREATE TABLE " + Database + ".kinds (id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, ti TINYINT NOT NULL, uti TINYINT UNSIGNED NOT NULL, si SMALLINT NOT NULL, " +
        "mi MEDIUMINT NOT NULL, umi MEDIUMINT UNSIGNED NOT NULL, i INT NOT NULL, ui INT UNSIGNED NOT NULL, bi BIGINT NOT NULL, ubi BIGINT UNSIGNED NOT NULL, " +
        "dec1 DECIMAL(8,3) NOT NULL, udec DECIMAL(8,3) UNSIGNED NOT NULL, f FLOAT NOT NULL, uf FLOAT UNSIGNED NOT NULL, d DOUBLE NOT NULL, ud DOUBLE UNSIGNED NOT NULL, " +
        "b BIT(1) NOT NULL, bo BOOL NOT NULL, dt DATE NOT NULL, dtt DATETIME NOT NULL, ts TIMESTAMP NOT NULL, tm TIME NOT NULL, yr YEAR NOT NULL, " +
        "bin BINARY(16) NOT NULL, vb VARBINARY(32) NOT NULL, pt POINT NOT NULL, pg POLYGON NOT NULL, mpt MULTIPOINT NOT NULL, mpg MULTIPOLYGON NOT NULL, " +
        "ls LINESTRING NOT NULL, g GEOMETRY NOT NULL, gc GEOMETRYCOLLECTION NOT NULL, en ENUM('x','y','z') NOT NULL, st SET('p','q') NOT NULL, ch CHAR(10) NOT NULL, vc VARCHAR(30) NOT NULL, tx TEXT NOT NULL, " +
        "lorem TEXT NOT NULL, shuffled TEXT NOT NULL, twaddle TEXT NOT NULL, xml TEXT NOT NULL, jsontext TEXT NOT NULL, guid VARCHAR(36) NOT NULL, " +
        "single VARCHAR(100) NOT NULL, ranges INT NOT NULL, regexes VARCHAR(100) NOT NULL, nested VARCHAR(100) NOT NULL, rx INT NOT NULL, vcg VARCHAR(50) NOT NULL)");
    }

    public void Dispose()
    {
      Execute("DROP DATABASE IF EXISTS " + Database);
      Directory.Delete(folder, true);
      ServiceManager.UnloadAllServices(true);
    }

    private static List<Dictionary<string, object>> QueryByName(string sql)
    {
      return Query(sql, reader => Enumerable.Range(0, reader.FieldCount).ToDictionary(reader.GetName, reader.GetValue, StringComparer.OrdinalIgnoreCase));
    }

    private static string GeneratorName(string column)
    {
      switch (column)
      {
        case "lorem": return "MySqlLoremIpsumGenerator";
        case "shuffled": return "MySqlShuffledTextGenerator";
        case "twaddle": return "MySqlTwaddleGenerator";
        case "xml": return "MySqlXmlGenerator";
        case "jsontext": return "MySqlJsonStringGenerator";
        case "guid": return "MySqlStringUniqueidentifierGenerator";
        case "single": return "MySqlWeightedListGeneratorSingleValues";
        case "ranges": return "MySqlWeightedListGeneratorRangeValues";
        case "regexes": return "MySqlWeightedListGeneratorRegexValues";
        case "nested": return "MySqlWeightedListGeneratorNestedValues";
        case "rx": return "MySqlRegularExpressionGenerator";
        case "vcg": return "MySqlVarcharGenerator";
        case "ABA": return "MySqlAbaRtnGenerator";
        case "pwd": return "MySqlPasswordGenerator";
        case "ip": return "MySqlIP4AddressGenerator";
        case "born": return "MySqlBirthDateGenerator";
        case "photo": return "MySqlImageGenerator";
        case "color": return "MySqlTableValuesGenerator";
        case "tenfold": return "MySqlQueryValuesGenerator";
        case "script": return "MySqlPythonGenerator";
        case "line": return "MySqlTextFileGenerator";
        case "file": return "MySqlFilesFolderGenerator";
        default: return "MySql" + column + "Generator";
      }
    }

    private DgTable ReadTable(string name, DgSettings settings, bool byName)
    {
      DgTable table = container.Resolve<IDgHelper>().CreateTable(container.Resolve<IDbObjectCache>().GetManager(settings.ConnectionSupport).GetTables(Database).Single(t => t.Name == name));
      IDgRegistrator registrator = container.Resolve<IDgRegistrator>();
      foreach (DgColumn column in table.Columns.Where(c => !c.IsAutoIncrement))
      {
        string generatorName = GeneratorName(column.Name);
        column.GeneratorInfo = registrator.GetGeneratorInfo(column, byName || generatorName != "MySql" + column.Name + "Generator" ? generatorName : null);
        column.Options = registrator.CreateOptions(column.GeneratorInfo, column, settings);
      }
      return table;
    }

    [Fact]
    public void EachColumnTypesGeneratorsPopulateMariaDbColumns()
    {
      DgSettings settings = new DgSettings { ConnectionSupport = new TestConnectionSupport(connectionString), DatabaseName = Database };
      DgTable table = ReadTable("kinds", settings, false);

      Assert.Equal(Rows, new DataPopulationEngine(container).Populate(new[] { table }, Rows, settings, container.Resolve<DgDataSynchronizationOptions>()));

      List<Dictionary<string, object>> rows = QueryByName("SELECT k.*, ST_AsText(pt) AS pt_text, ST_AsText(pg) AS pg_text, ST_AsText(mpg) AS mpg_text, ST_AsText(ls) AS ls_text, ST_AsText(gc) AS gc_text, ST_NumGeometries(mpt) AS mpt_count FROM " + Database + ".kinds k");
      Assert.Equal(Rows, rows.Count);
      Assert.All(table.Columns.Where(c => !c.IsAutoIncrement), c => Assert.True(rows.Select(r => r[c.Name] is byte[] ? BitConverter.ToString((byte[])r[c.Name]) : Convert.ToString(r[c.Name])).Distinct().Count() > 1, c.Name + " " + c.GeneratorInfo.GeneratorType.Name));
      Assert.All(rows, r => Assert.Contains((string)r["en"], new[] { "x", "y", "z" }));
      Assert.All(rows, r => Assert.Matches("^POINT\\(-?[\\d.]+ -?[\\d.]+\\)$", (string)r["pt_text"]));
      Assert.All(rows, r => Assert.StartsWith("POLYGON((", (string)r["pg_text"]));
      Assert.All(rows, r => Assert.StartsWith("MULTIPOLYGON(((", (string)r["mpg_text"]));
      Assert.All(rows, r => Assert.StartsWith("LINESTRING(", (string)r["ls_text"]));
      Assert.All(rows, r => Assert.StartsWith("GEOMETRYCOLLECTION(", (string)r["gc_text"]));
      Assert.All(rows, r => Assert.True(Convert.ToInt64(r["mpt_count"]) >= 1));
      Assert.All(rows, r => Assert.Matches("^[0-9A-Fa-f]{8}-([0-9A-Fa-f]{4}-){3}[0-9A-Fa-f]{12}$", (string)r["guid"]));
      Assert.All(rows, r => Assert.StartsWith("<", (string)r["xml"]));
    }

    [Fact]
    public void GeneratorsThatTheRegistratorPicksByNamePopulateMariaDbColumns()
    {
      TestConnectionSupport connection = new TestConnectionSupport(connectionString);
      DgSettings settings = new DgSettings { ConnectionSupport = connection, DatabaseName = Database };
      DgTable table = ReadTable("things", settings, true);
      ((DatabaseTableValuesGeneratorOptions)table.Columns.Single(c => c.Name == "color").Options).TableName = "colors";
      ((DatabaseTableValuesGeneratorOptions)table.Columns.Single(c => c.Name == "color").Options).ColumnName = "name";
      ((QueryValuesGeneratorOptions)table.Columns.Single(c => c.Name == "tenfold").Options).Query = "SELECT id * 10 FROM colors";
      ((PythonGeneratorOptions)table.Columns.Single(c => c.Name == "script").Options).Script = "def main(config):\n    return 'row' + str(config['config_row_index'])\n";
      ((TextFileGeneratorOptions)table.Columns.Single(c => c.Name == "line").Options).FileName = Path.Combine(folder, "lines.txt");
      ((FilesFolderGeneratorOptions)table.Columns.Single(c => c.Name == "file").Options).FolderPath = folder;

      Assert.Equal(Rows, new DataPopulationEngine(container).Populate(new[] { table }, Rows, settings, container.Resolve<DgDataSynchronizationOptions>()));

      List<Dictionary<string, object>> rows = QueryByName("SELECT * FROM " + Database + ".things ORDER BY id");
      Assert.Equal(Rows, rows.Count);
      foreach (var code in BusinessCodeGeneratorTests.Generators)
        Assert.All(rows, r => Assert.True(code.Value.Item2((string)r[code.Key]), code.Key + ": " + r[code.Key]));
      Assert.All(rows, r => Assert.InRange(((string)r["pwd"]).Length, 1, 40));
      Assert.All(rows, r => Assert.Matches("^\\d{1,3}(\\.\\d{1,3}){3}$", (string)r["ip"]));
      Assert.All(rows, r => Assert.InRange((DateTime)r["born"], DateTime.Today.AddYears(-66), DateTime.Today.AddYears(-18)));
      Assert.All(rows, r => Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, ((byte[])r["photo"]).Take(4)));
      Assert.All(rows, r => Assert.Contains((string)r["color"], new[] { "red", "green", "blue" }));
      Assert.All(rows, r => Assert.Contains(Convert.ToInt32(r["tenfold"]), new[] { 10, 20, 30 }));
      Assert.Equal(Enumerable.Range(0, Rows).Select(i => "row" + i), rows.Select(r => (string)r["script"]));
      Assert.All(rows, r => Assert.Contains((string)r["line"], new[] { "alpha", "beta", "gamma" }));
      Assert.All(rows, r => Assert.Contains(((byte[])r["file"]).Length, new[] { 3, 17 }));
    }
  }
}
