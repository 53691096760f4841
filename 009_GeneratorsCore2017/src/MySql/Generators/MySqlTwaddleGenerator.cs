/*
 * Offers the base TwaddleGenerator for MySQL char, varchar and text columns and declares
 * MySqlTwaddleGeneratorOptions as its options type. The class adds no generation code of its own.
 */
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
  [DgGeneratedType("char")]
  [DgGeneratedType("varchar")]
  [DgGeneratedType("text")]
  [DgGeneratedType("tinytext")]
  [DgGeneratedType("mediumtext")]
  [DgGeneratedType("longtext")]
  [DgOptionsType(typeof(MySqlTwaddleGeneratorOptions))]
  public class MySqlTwaddleGenerator : TwaddleGenerator
  {
    public MySqlTwaddleGenerator(IGeneratorOptions options) : base(options)
    {
    }
  }
}
