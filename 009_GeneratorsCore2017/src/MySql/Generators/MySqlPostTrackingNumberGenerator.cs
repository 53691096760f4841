/*
 * Offers the base PostTrackingNumberGenerator for MySQL char, varchar and text-family columns,
 * declared in the Generators.Base namespace; the constructor only hands its options to the base
 * class.
 */
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.MySql.Generators.Base
{
  [DgGeneratedType("char")]
  [DgGeneratedType("varchar")]
  [DgGeneratedType("tinytext")]
  [DgGeneratedType("text")]
  [DgGeneratedType("mediumtext")]
  [DgGeneratedType("longtext")]
  public class MySqlPostTrackingNumberGenerator : PostTrackingNumberGenerator
  {
    public MySqlPostTrackingNumberGenerator(IGeneratorOptions options) : base(options)
    {
    }
  }
}
