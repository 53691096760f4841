using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DataGeneration.Support;
using Devart.SytaTor.DataGeneration.MySql.Generators;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.MySql.Views;
using Xunit;

namespace Tests.DataGeneration
{
  public class MultiGeometryGeneratorTests
  {
    private static double[][] Coordinates(string text)
    {
      return text.Split(',').Select(p => p.Split(' ').Select(c => double.Parse(c, CultureInfo.InvariantCulture)).ToArray()).ToArray();
    }

    [Fact]
    public void MultiPointValuesPreviewAsWktWithThePointCountAndCoordinatesWithinTheOptions()
    {
      var options = new MySqlMultiPointGeneratorOptions { MinX = -5, MaxX = 5, MinY = 10, MaxY = 30, MinPointCount = 2, MaxPointCount = 6, SeedValue = 4, RowsCountToGenerate = 50 };
      var generator = new MySqlMultiPointGenerator(options);
      var formatter = new ReadableBytesPreviewFormatter();

      var values = Enumerable.Range(0, 50).Select(i => (byte[])generator.Generate(null)).ToList();
      var previews = values.Select(v => (string)formatter.Format(v)).ToList();

      Assert.Equal(previews, values.Select(v => (string)new GeometryPreviewConverter().PrepareValue("multipoint", v)));
      Assert.All(previews, wkt =>
      {
        Match match = Regex.Match(wkt, @"^MULTIPOINT\(([^()]*)\)$");
        Assert.True(match.Success, wkt);
        double[][] points = Coordinates(match.Groups[1].Value);
        Assert.InRange(points.Length, 2, 6);
        Assert.All(points, p =>
        {
          Assert.InRange(p[0], -5, 5);
          Assert.InRange(p[1], 10, 30);
        });
      });
      Assert.True(previews.Distinct().Count() > 45);
    }

    [Fact]
    public void MultiPolygonValuesPreviewAsWktWithThePolygonAndVertexCountsWithinTheOptions()
    {
      var options = new MySqlMultiPolygonGeneratorOptions { MinX = 0, MaxX = 40, MinY = 0, MaxY = 40, MinVertexCount = 3, MaxVertexCount = 5, MinPolygonCount = 2, MaxPolygonCount = 4, SeedValue = 9, RowsCountToGenerate = 30 };
      var generator = new MySqlMultiPolygonGenerator(options);
      var formatter = new ColumnBytesPreviewFormatter();

      var previews = Enumerable.Range(0, 30).Select(i => (string)formatter.Format(generator.Generate(null))).ToList();

      Assert.All(previews, wkt =>
      {
        Match match = Regex.Match(wkt, @"^MULTIPOLYGON\((.*)\)$");
        Assert.True(match.Success, wkt);
        var rings = Regex.Matches(match.Groups[1].Value, @"\(\(([^()]*)\)\)").Cast<Match>().Select(m => Coordinates(m.Groups[1].Value)).ToList();
        Assert.InRange(rings.Count, 2, 4);
        Assert.All(rings, ring =>
        {
          Assert.InRange(ring.Length - 1, 3, 5);
          Assert.Equal(ring.First(), ring.Last());
          Assert.All(ring, p => Assert.InRange(p[0], 0, 40));
        });
      });
    }

    [Fact]
    public void MultiPointViewEditsThePointCount()
    {
      var options = new MySqlMultiPointGeneratorOptions { MinX = 1, MaxX = 2, MinY = 3, MaxY = 4, MinPointCount = 2, MaxPointCount = 10 };
      using (var view = new MySqlMultiPointGeneratorView { ViewModel = new MultiPointOptionsViewModel(options) })
      {
        var spins = view.Controls[0].Controls.OfType<NumericUpDown>().ToList();
        Assert.Equal(new decimal[] { 1, 2, 3, 4, 2, 10 }, spins.Select(s => s.Value));

        spins[5].Value = 5;

        Assert.Equal(5, options.MaxPointCount);
      }
    }
  }
}
