/*
 * Attaches the base ConstantGenerator to nearly every MySQL column type: numeric, temporal, text,
 * binary, JSON and spatial. It pairs the generator with MySQL-specific options and a
 * constant-value editor view. The class holds no generation code, so its attributes alone decide
 * where it is offered and which options and editor it uses.
 */
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Views;
using DataGeneration.Support;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
  // Spatial types are listed both in lower case (geometry, point, polygon) and in camel case
  // (lineString, multiPoint, geometryCollection), alongside geomcollection, and each spelling is a
  // separate attribute entry.
  [DgGeneratedType("umediumint")]
  [DgGeneratedType("enum")]
  [DgGeneratedType("set")]
  [DgGeneratedType("uint")]
  [DgGeneratedType("ubigint")]
  [DgGeneratedType("decimal")]
  [DgGeneratedType("date")]
  [DgGeneratedType("udecimal")]
  [DgGeneratedType("usmallint")]
  [DgGeneratedType("double")]
  [DgGeneratedType("float")]
  [DgGeneratedType("utinyint")]
  [DgGeneratedType("timestamp")]
  [DgGeneratedType("longtext")]
  [DgGeneratedType("year")]
  [DgGeneratedType("longblob")]
  [DgGeneratedType("tinytext")]
  [DgGeneratedType("bit")]
  [DgGeneratedType("time")]
  [DgGeneratedType("datetime")]
  [DgGeneratedType("blob")]
  [DgGeneratedType("char")]
  [DgGeneratedType("mediumtext")]
  [DgGeneratedType("binary")]
  [DgGeneratedType("json")]
  [DgGeneratedType("geomcollection")]
  [DgOptionView(typeof(ConstantGeneratorView), ViewModelType = typeof(ConstantEditors.ConstantControlFactory))]
  [DgGeneratedType("tinyblob")]
  [DgGeneratedType("smallint")]
  [DgGeneratedType("lineString")]
  [DgGeneratedType("geometry")]
  [DgGeneratedType("bool")]
  [DgGeneratedType("point")]
  [DgGeneratedType("varbinary")]
  [DgGeneratedType("tinyint")]
  [DgGeneratedType("mediumint")]
  [DgGeneratedType("geometryCollection")]
  [DgGeneratedType("int")]
  [DgGeneratedType("text")]
  [DgGeneratedType("varchar")]
  [DgGeneratedType("polygon")]
  [DgGeneratedType("multiPolygon")]
  [DgGeneratedType("multiLineString")]
  [DgGeneratedType("bigint")]
  [DgGeneratedType("multiPoint")]
  [DgOptionsType(typeof(MySqlConstantGeneratorOptions))]
  [DgGeneratedType("mediumblob")]
  public class MySqlConstantGenerator : ConstantGenerator
  {
    // Only forwards the options to ConstantGenerator; the class stores nothing, so any handling of
    // MySqlConstantGeneratorOptions happens in the base class or the options type.
    public MySqlConstantGenerator(IGeneratorOptions options)
    : base(options)
    {
    }
  }
}
