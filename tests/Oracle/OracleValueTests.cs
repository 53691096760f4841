using System;
using System.Collections.Generic;
using System.Linq;
using Devart.Data.Oracle;
using Devart.Shell;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Generators.Oracle;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Oracle;
using Devart.SytaTor.DbObjects.Oracle;
using Devart.SytaTor.Oracle;
using Xunit;
using yrJN;

namespace Tests.Oracle
{
  public class OracleValueTests : IDisposable
  {
    private const string Schema = "sytator_oracle_values";

    private readonly OracleDatabaseValueConverter converter;
    private bool schemaCreated;

    public OracleValueTests()
    {
      IocContainer root = new IocContainer();
      root.SetDefaultNativeContainer();
      root.CreateContainer(Devart.SytaTor.Constants.OracleProviderId).RegisterSingletone(typeof(OracleDgColumnTypeHelper), typeof(IDgColumnTypeHelper));
      converter = new OracleDatabaseValueConverter(root[Devart.SytaTor.Constants.OracleProviderId]);
    }

    public void Dispose()
    {
      if (schemaCreated)
        TestOracle.Execute("DROP SCHEMA IF EXISTS " + Schema + " CASCADE");
    }

    private object ToProvider(string typeName, object value, int? precision = null, int? scale = null, int length = 0)
    {
      object result;
      Assert.True(converter.ConvertToProdiderType(new DgColumnType(new OracleColumnType(typeName) { Precision = precision, Scale = scale, Length = length }), value, out result));
      return result;
    }

    [Fact]
    public void GeneratedValuesConvertToOracleTypesAndReadBackFromTheServer()
    {
      schemaCreated = true;
      TestOracle.Execute(
        "DROP SCHEMA IF EXISTS " + Schema + " CASCADE",
        "CREATE SCHEMA " + Schema,
        "CREATE TABLE " + Schema + ".t (n numeric(10,2), d timestamp(0), ts timestamp(3), tz timestamptz(3), ym interval year to month, ds interval day to second(3), s varchar(5))");
      var row = new Dictionary<string, object>
      {
        { "n", ToProvider("NUMBER", "12.5", 10, 2) },
        { "d", ToProvider("DATE", new DateTime(2021, 5, 6, 7, 8, 9)) },
        { "ts", ToProvider("TIMESTAMP", new DateTime(2021, 5, 6, 7, 8, 9, 123)) },
        { "tz", ToProvider("TIMESTAMP WITH TIME ZONE", new OracleTimeStamp(new DateTime(2021, 5, 6, 7, 8, 9, 500), TimeSpan.FromHours(3))) },
        { "ym", ToProvider("INTERVAL YEAR TO MONTH", new YMInterval(2, 7)) },
        { "ds", ToProvider("INTERVAL DAY TO SECOND", "3.04:05:06.7000000") },
        { "s", ToProvider("VARCHAR2", "abcdefgh", length: 5) }
      };
      Assert.IsType<OracleNumber>(row["n"]);
      Assert.IsType<OracleDate>(row["d"]);
      Assert.IsType<OracleIntervalYM>(row["ym"]);
      Assert.IsType<OracleIntervalDS>(row["ds"]);

      using (OracleConnection connection = new OracleConnection(TestOracle.ConnectionString))
      {
        connection.Open();
        using (OracleCommand insert = new OracleCommand(new OracleDmlGenerator().GenerateInsert(new DmlParameters(Schema + ".t"), row.Keys.Select(k => new DmlColumnInfo(k)).ToArray(), new[] { row.Values.ToArray() }), connection))
          insert.ExecuteNonQuery();
        using (OracleCommand select = new OracleCommand("SELECT n, d, ts, tz, ds, extract(year from ym) * 12 + extract(month from ym), s FROM " + Schema + ".t", connection))
        using (var reader = select.ExecuteReader())
        {
          Assert.True(reader.Read());
          Assert.Equal(12.5m, reader.GetDecimal(0));
          Assert.Equal(new DateTime(2021, 5, 6, 7, 8, 9), reader.GetDateTime(1));
          Assert.Equal(new DateTime(2021, 5, 6, 7, 8, 9, 123), reader.GetDateTime(2));
          Assert.Equal(new DateTimeOffset(2021, 5, 6, 7, 8, 9, 500, TimeSpan.FromHours(3)).UtcDateTime, ((DateTime)reader.GetValue(3)).ToUniversalTime());
          Assert.Equal(new TimeSpan(3, 4, 5, 6, 700), reader.GetValue(4));
          Assert.Equal(31m, Convert.ToDecimal(reader.GetValue(5)));
          Assert.Equal("abcde", reader.GetString(6));
        }
      }
    }

    [Fact]
    public void PreviewTextOfEachOracleValueType()
    {
      var preview = new OraclePreviewValueConverter();
      Assert.Equal("06/05/2021 07:08:09", preview.PrepareValue("DATE", new DateTime(2021, 5, 6, 7, 8, 9)));
      Assert.Equal(new DateTime(2021, 5, 6, 7, 8, 9, 123), preview.PrepareValue("TIMESTAMP", new OracleTimeStamp(new DateTime(2021, 5, 6, 7, 8, 9, 123))));
      Assert.Equal(new DateTime(2021, 5, 6, 10, 8, 9), preview.PrepareValue("timestamp with time zone", new OracleTimeStamp(new DateTime(2021, 5, 6, 10, 8, 9), TimeSpan.FromHours(3))));
      Assert.Equal("03.04:05:06.700", preview.PrepareValue("INTERVAL DAY TO SECOND", new TimeSpan(3, 4, 5, 6, 700)));
      Assert.Equal("-03.04:05:06.700", preview.PrepareValue("INTERVAL DAY TO SECOND", -new TimeSpan(3, 4, 5, 6, 700)));
      Assert.Equal("+3 04:05:06.700000", preview.PrepareValue("INTERVAL DAY TO SECOND", new OracleIntervalDS(new TimeSpan(3, 4, 5, 6, 700))));
      Assert.Equal(new YMInterval(2, 7).ToString(), preview.PrepareValue("INTERVAL YEAR TO MONTH", new OracleIntervalYM(2, 7)));

      Assert.Equal("06/05/2021 07:08:09.500 +03:00", new OracleTimestampTZPreviewFormatter().Format(new DateTimeOffset(2021, 5, 6, 7, 8, 9, 500, TimeSpan.FromHours(3))));
      Assert.Equal("-01.02:03:04.000", new OracleDSIntervalPreviewFormatter().Format(-new TimeSpan(1, 2, 3, 4)));
    }
  }
}
