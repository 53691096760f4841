/*
 * Registers a regular-expression generator for MySQL character and text column types only,
 * matching any table and column at priority 1 and reading its settings as
 * MySqlRegularExpressionGeneratorOptions; generation itself lives in RegularExpressionGenerator.
 */
using System;
using System.Runtime.InteropServices;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
  /// <summary>
  /// The fixed Guid gives this type a stable Type.GUID.
  /// </summary>
  [Guid("A07B76D9-FEA9-4FF2-ABE1-FF079746B889")]
  [DgGeneratedType("char")]
  [DgGeneratedType("mediumtext")]
  [DgGeneratedType("longtext")]
  [DgGeneratedType("tinytext")]
  [DgGeneratedType("text")]
  [DgGeneratedType("varchar")]
  [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
  [DgOptionsType(typeof(MySqlRegularExpressionGeneratorOptions))]
  public class MySqlStringRegularExpressionGenerator : RegularExpressionGenerator
  {
    /// <summary>
    /// Options are handed to the base class unchanged.
    /// </summary>
    [ConstructorGenerator]
    public MySqlStringRegularExpressionGenerator(IGeneratorOptions options)
      : base(options)
    {
    }
  }
}
