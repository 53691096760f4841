using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DataGeneration.Support;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.MySql.Generators;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.MySql.Views;
using PolygonGeneration;
using Xunit;

namespace Tests.DataGeneration
{
  public class SpatialGeneratorTests
  {
    private static double[][] Points(string wkt, string typeName)
    {
      Match match = Regex.Match(wkt, "^" + typeName + @"\(\(?([^()]*)\)?\)$");
      Assert.True(match.Success, wkt);
      return match.Groups[1].Value.Split(',')
        .Select(p => p.Split(' ').Select(c => double.Parse(c, CultureInfo.InvariantCulture)).ToArray())
        .ToArray();
    }

    [Fact]
    public void PointValuesPreviewAsWktWithinTheXAndYRanges()
    {
      var options = new MySqlPointGeneratorOptions { MinX = -10, MaxX = 20, MinY = 5, MaxY = 15, SeedValue = 3, RowsCountToGenerate = 100 };
      var generator = new MySqlPointGenerator(options);
      var formatter = new BlobPreviewFormatter();
      var converter = new GeometryPreviewConverter();

      var values = Enumerable.Range(0, 100).Select(i => (byte[])generator.Generate(null)).ToList();
      var previews = values.Select(v => (string)formatter.Format(v)).ToList();

      Assert.Equal(previews, values.Select(v => (string)converter.PrepareValue("point", v)));
      Assert.All(previews.Select(p => Points(p, "POINT").Single()), p =>
      {
        Assert.InRange(p[0], -10, 20);
        Assert.InRange(p[1], 5, 15);
      });
      Assert.True(previews.Distinct().Count() > 90);
      var again = new MySqlPointGenerator(new MySqlPointGeneratorOptions { MinX = -10, MaxX = 20, MinY = 5, MaxY = 15, SeedValue = 3 });
      Assert.Equal(previews, Enumerable.Range(0, 100).Select(i => (string)formatter.Format(again.Generate(null))));
    }

    [Fact]
    public void UniquePointsDoNotRepeat()
    {
      var options = new MySqlPointGeneratorOptions { MinX = 0, MaxX = 1, MinY = 0, MaxY = 1, Unique = true, SeedValue = 5 };
      var generator = new MySqlPointGenerator(options);

      var previews = Enumerable.Range(0, 500).Select(i => new BlobPreviewFormatter().Format(generator.Generate(null))).ToList();

      Assert.Equal(500, previews.Distinct().Count());
    }

    [Fact]
    public void PolygonValuesPreviewAsClosedRingsWithTheVertexCountWithinTheRange()
    {
      var options = new MySqlPolygonGeneratorOptions { MinX = 0, MaxX = 50, MinY = -40, MaxY = -20, MinVertexCount = 3, MaxVertexCount = 6, SeedValue = 8 };
      var generator = new MySqlPolygonGenerator(options);
      var formatter = new ByteArrayPreviewFormatter();

      var rings = Enumerable.Range(0, 60).Select(i => Points((string)formatter.Format(generator.Generate(null)), "POLYGON")).ToList();

      Assert.All(rings, ring =>
      {
        Assert.InRange(ring.Length - 1, 3, 6);
        Assert.Equal(ring.First(), ring.Last());
        Assert.All(ring, p =>
        {
          Assert.InRange(p[0], 0, 50);
          Assert.InRange(p[1], -40, -20);
        });
      });
      Assert.Contains(rings, r => r.Length - 1 == 3);
      Assert.Contains(rings, r => r.Length - 1 == 6);
      Assert.Equal(DBNull.Value, formatter.Format(DBNull.Value));
    }

    [Theory]
    [InlineData("POINT", "POINT(1.5 -2)")]
    [InlineData("LINESTRING", "LINESTRING(0 0,1 1,2 0.5)")]
    [InlineData("MULTIPOINT", "MULTIPOINT(0 0,3 4)")]
    [InlineData("POLYGON", "POLYGON((0 0,4 0,4 4,0 0),(1 1,2 1,1 2,1 1))")]
    [InlineData("MULTILINESTRING", "MULTILINESTRING((0 0,1 1),(2 2,3 3,4 4))")]
    [InlineData("MULTIPOLYGON", "MULTIPOLYGON(((0 0,1 0,1 1,0 0)),((5 5,6 5,6 6,5 5)))")]
    [InlineData("GEOMETRY", "MULTIPOINT(7 8,9 10)")]
    public void WktReadIntoWkbPreviewsAsTheSameWkt(string typeName, string wkt)
    {
      int index = 0;
      byte[] wkb = GeometryCodec.ParseWktGeometry(wkt, ref index).ToBinary();

      Assert.Equal(wkt, new GeometryPreviewConverter().PrepareValue(typeName, wkb));
    }

    [Fact]
    public void GeometryCollectionTextIsWrittenWithEveryMember()
    {
      const string wkt = "GEOMETRYCOLLECTION(POINT(1 1),LINESTRING(0 0,1 1,2 2))";
      object value;
      Assert.True(new DatabaseValueConverter().ConvertToProdiderType(new DgColumnType { Name = "GEOMETRYCOLLECTION" }, wkt, out value));

      Assert.Equal(wkt, new GeometryPreviewConverter().PrepareValue("GEOMETRYCOLLECTION", ((byte[])value).Skip(4).ToArray()));
    }

    [Fact]
    public void PolygonViewEditsTheOptions()
    {
      var options = new MySqlPolygonGeneratorOptions { MinX = 1, MaxX = 2, MinY = 3, MaxY = 4, MinVertexCount = 3, MaxVertexCount = 10 };
      using (var view = new MySqlPolygonGeneratorView { ViewModel = new PolygonGeneratorOptionsAdapter(options) })
      {
        var spins = view.Controls[0].Controls.OfType<NumericUpDown>().ToList();
        Assert.Equal(new decimal[] { 1, 2, 3, 4, 3, 10 }, spins.Select(s => s.Value));

        spins[1].Value = 30;
        spins[5].Value = 7;

        Assert.Equal(30, options.MaxX);
        Assert.Equal(7, options.MaxVertexCount);
      }
    }
  }
}
