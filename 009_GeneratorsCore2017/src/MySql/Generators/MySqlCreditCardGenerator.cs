using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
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
  public class MySqlCreditCardTypeGenerator : CreditCardTypeGenerator
  {
    public MySqlCreditCardTypeGenerator(IGeneratorOptions options)
      : base(options)
    {
    }
  }
}
