/*
 * Makes the base AbaRtnGenerator available for MySQL character and text columns, char through
 * longtext, and adds no generation logic of its own.
 */
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
  [DgGeneratedType("char")]
  [DgGeneratedType("varchar")]
  [DgGeneratedType("tinytext")]
  [DgGeneratedType("text")]
  [DgGeneratedType("mediumtext")]
  [DgGeneratedType("longtext")]
  public class MySqlAbaRtnGenerator : AbaRtnGenerator
  {
    public MySqlAbaRtnGenerator(IGeneratorOptions options)
      : base(options)
    {
    }
  }
}
