/*
 * Registers a files-folder generator for MySQL binary, blob, char and text column types, matching
 * any table and column at priority 0 and reading its settings as MySqlFilesFolderGeneratorOptions;
 * all generation behaviour comes from FilesFolderGenerator.
 */
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
  /// <summary>
  /// Files Folder generator for the MySql provider.
  /// </summary>
  [DgGeneratedType("blob")]
  [DgGeneratedType("tinyblob")]
  [DgGeneratedType("varbinary")]
  [DgGeneratedType("mediumblob")]
  [DgGeneratedType("longblob")]
  [DgGeneratedType("text")]
  [DgGeneratedType("char")]
  [DgGeneratedType("varchar")]
  [DgGeneratedType("tinytext")]
  [DgGeneratedType("mediumtext")]
  [DgGeneratedType("longtext")]
  [DgGeneratedType("binary")]
  [DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
  [DgOptionsType(typeof(MySqlFilesFolderGeneratorOptions))]
  public class MySqlFilesFolderGenerator : FilesFolderGenerator
  {
    /// <summary>
    /// The options go straight to the base class, with no check or conversion here.
    /// </summary>
    [ConstructorGenerator]
    public MySqlFilesFolderGenerator(IGeneratorOptions options) : base(options)
    { }
  }
}
