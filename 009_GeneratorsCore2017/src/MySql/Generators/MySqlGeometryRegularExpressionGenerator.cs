/*
 * Makes the base RegularExpressionGenerator usable for every MySQL spatial column type, with
 * geometry-specific MySQL options. Its match pattern accepts any table and column name at priority
 * 0, whereas the dedicated point, polygon and multi-geometry generators declare priority 1.
 */
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Generators.Base
{
  [DgOptionsType(typeof(MySqlGeometryRegularExpressionGeneratorOptions))]
  [DgGeneratedType("geomcollection")]
  [DgGeneratedType("geometry")]
  [DgGeneratedType("geometrycollection")]
  [DgGeneratedType("linestring")]
  [DgGeneratedType("multilinestring")]
  [DgGeneratedType("multipoint")]
  [DgGeneratedType("multipolygon")]
  [DgGeneratedType("point")]
  [DgGeneratedType("polygon")]
  [DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
  public class MySqlGeometryRegularExpressionGenerator : RegularExpressionGenerator
  {
    public MySqlGeometryRegularExpressionGenerator(IGeneratorOptions options)
      : base(options)
    {
    }
  }
}
