/*
 * Reuses EnumGenerator for MySQL SET columns, with MySqlEnumGeneratorOptions and the enum editor
 * view, so SET values come entirely from the base class. Its match pattern takes any table and
 * column at priority 1, and the class is sealed.
 */
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.MySql;
using Devart.SytaTor.DataGeneration.MySql.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
  [DgInfo(Name = "GeneratorNameSet", IsBaseGenerator = true, Description = "GeneratorDescriptionSet", ResourceSource = typeof(MySqlDataGeneratorSR))]
  [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
  [DgOptionsType(typeof(MySqlEnumGeneratorOptions))]
  [DgOptionView(typeof(EnumGeneratorView), ViewModelType = typeof(EnumGeneratorOptionsViewModel))]
  [DgGeneratedType("SET")]
  public sealed class MySqlSetGenerator : EnumGenerator
  {
    public MySqlSetGenerator(IGeneratorOptions options)
      : base(options)
    {
    }
  }
}
