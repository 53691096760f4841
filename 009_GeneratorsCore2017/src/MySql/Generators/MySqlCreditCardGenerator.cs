/*
 * Exposes two base generators, CreditCardGenerator and CreditCardTypeGenerator, for MySQL
 * character and text columns, and each subclass only forwards its options. The second class is
 * declared in the Generators.Base namespace rather than in Generators.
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
  public class MySqlCreditCardGenerator : CreditCardGenerator
  {
    public MySqlCreditCardGenerator(IGeneratorOptions options)
      : base(options)
    {
    }
  }
}

namespace Devart.SytaTor.DataGeneration.MySql.Generators.Base
{
  /// <summary>
  /// Declares the same six text column types as MySqlCreditCardGenerator above.
  /// </summary>
  [DgGeneratedType("char")]
  [DgGeneratedType("varchar")]
  [DgGeneratedType("tinytext")]
  [DgGeneratedType("text")]
  [DgGeneratedType("mediumtext")]
  [DgGeneratedType("longtext")]
  public class MySqlCreditCardTypeGenerator : CreditCardTypeGenerator
  {
    public MySqlCreditCardTypeGenerator(IGeneratorOptions options)
      : base(options)
    {
    }
  }
}
