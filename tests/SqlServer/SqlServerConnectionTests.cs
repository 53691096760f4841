using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Devart.Data.SqlServer;
using ProviderCore;
using Xunit;
using SqlBinary = Devart.Data.SqlServer.SqlTypes.SqlBinary;

namespace Tests.SqlServer
{
  public class SqlServerConnectionTests
  {
    [Fact]
    public void PublicBuilderTakesAliasesDefaultsAndRejectsInvalidValues()
    {
      SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder("Server=srv;Database=db;UID=u;Pwd=p;App=tool;Connect Retry Count=3;Net=dbnmpntw");
      Assert.Equal("srv", builder.DataSource);
      Assert.Equal("db", builder.InitialCatalog);
      Assert.Equal("u", builder.UserID);
      Assert.Equal("tool", builder.ApplicationName);
      Assert.Equal(3, builder["ConnectRetryCount"]);
      Assert.Contains("ConnectRetryCount=3", builder.ConnectionString);
      Assert.Equal(8192, builder.PacketSize);
      Assert.Equal(100, builder.MaxPoolSize);
      Assert.Equal(builder.Keys.Count, builder.Values.Count);
      Assert.Equal(10, builder.Values.Cast<object>().ElementAt(builder.Keys.Cast<string>().ToList().IndexOf("ConnectRetryInterval")));

      builder.InitialCatalog = "other";
      Assert.Equal("other", new SqlConnectionStringBuilder(builder.ConnectionString).InitialCatalog);
      Assert.Throws<ArgumentException>(() => builder.PacketSize = 100);
      Assert.Throws<ArgumentException>(() => builder.NetworkLibrary = "carrier pigeon");
      Assert.Throws<ArgumentException>(() => builder.TypeSystemVersion = "SQL Server 2012");
      Assert.Throws<ArgumentException>(() => new SqlConnectionStringBuilder("Color=red"));
    }

    [Fact]
    public void InternalOptionsResolveAliasesAndHideThePasswordUnlessPersisted()
    {
      SqlServerConnectionStringBuilder options = new SqlServerConnectionStringBuilder("Address=h;Initial Catalog=d;Trusted_Connection=sspi;Password=x;Application Intent=ReadOnly;Authentication=Active Directory Password");
      Assert.Equal("h", options.GetDataSource());
      Assert.Equal("d", options.Database);
      Assert.True(options.GetIntegratedSecurity());
      Assert.Equal(SqlApplicationIntent.ReadOnly, options.ApplicationIntent);
      Assert.Equal(SqlAuthenticationMethod.ActiveDirectoryPassword, options.Authentication);
      Assert.Equal(30, options.GetDefaultCommandTimeout());
      Assert.Equal(15, options.GetConnectionTimeout());
      Assert.DoesNotContain("Password=x", options.ToSafeString(true));
      Assert.Contains("Password=x", new SqlServerConnectionStringBuilder("Password=x;Persist Security Info=true").ToSafeString(true));
      Assert.Throws<ArgumentException>(() => new SqlServerConnectionStringBuilder("ApplicationIntent=sometimes"));
      Assert.Throws<ArgumentException>(() => new SqlServerConnectionStringBuilder("Colour=red"));
    }

    [Fact]
    public void SqlBinaryComparesConcatenatesAndRoundTripsThroughXml()
    {
      SqlBinary a = new byte[] { 1, 2 };
      SqlBinary b = new byte[] { 1, 3 };
      Assert.True((a < b).Value);
      Assert.Equal(-1, a.CompareTo(b));
      Assert.Equal(1, a.CompareTo(SqlBinary.Null));
      Assert.Equal(new byte[] { 1, 2, 1, 3 }, (a + b).Value);
      Assert.True(SqlBinary.Add(a, SqlBinary.Null).IsNull);

      XmlSerializer serializer = new XmlSerializer(typeof(SqlBinary));
      StringWriter writer = new StringWriter();
      serializer.Serialize(writer, a);
      Assert.Contains(Convert.ToBase64String(new byte[] { 1, 2 }), writer.ToString());
      Assert.Equal(a, (SqlBinary)serializer.Deserialize(new StringReader(writer.ToString())));
    }

    [Fact]
    public void OpeningAnUnreachableServerEndsInTheProvidersConnectError()
    {
      SqlConnection connection = new SqlConnection("Data Source=127.0.0.1,1;Initial Catalog=shop;Connect Timeout=3;Pooling=false;Default Command Timeout=7");
      Assert.Equal("127.0.0.1,1", connection.DataSource);
      Assert.Equal("shop", connection.Database);
      Assert.Equal(3, connection.ConnectionTimeout);
      Assert.Equal(7, connection.CreateCommand().CommandTimeout);
      Assert.Throws<SqlException>(() => connection.Open());
      Assert.Equal(ConnectionState.Closed, connection.State);
      Assert.Throws<InvalidOperationException>(() => connection.BeginTransaction());
    }
  }
}
