/*
 * Offers the base BirthDateGenerator for MySQL date, datetime and timestamp columns; the subclass
 * only passes its options through to the base class.
 */
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
  [DgGeneratedType("date")]
  [DgGeneratedType("datetime")]
  [DgGeneratedType("timestamp")]
  public class MySqlBirthDateGenerator : BirthDateGenerator
  {
    public MySqlBirthDateGenerator(IGeneratorOptions options)
      : base(options)
    {
    }
  }
}
