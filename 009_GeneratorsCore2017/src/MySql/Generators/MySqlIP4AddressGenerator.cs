/*
 * Offers the base IP4AddressGenerator for MySQL char, varchar and the four text types; the
 * subclass contributes only its type list and a pass-through constructor.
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
  public class MySqlIP4AddressGenerator : IP4AddressGenerator
  {
    public MySqlIP4AddressGenerator(IGeneratorOptions options)
      : base(options)
    {
    }
  }
}
