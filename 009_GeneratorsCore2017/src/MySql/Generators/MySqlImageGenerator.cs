/*
 * Offers the base ImageGenerator for MySQL blob, mediumblob and longblob columns; the constructor
 * only passes the options to the base class.
 */
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
  [DgGeneratedType("blob")]
  [DgGeneratedType("mediumblob")]
  [DgGeneratedType("longblob")]
  public class MySqlImageGenerator : ImageGenerator
  {
    public MySqlImageGenerator(IGeneratorOptions options)
    : base(options)
    {
    }
  }
}
