using System.Linq;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Xunit;

namespace Tests.DataGeneration
{
  public class PythonGeneratorTests
  {
    private class ScriptGenerator : PythonGenerator
    {
      public ScriptGenerator(IGeneratorOptions options)
        : base(options)
      {
      }
    }

    [Fact]
    public void TheScriptsMainFunctionGivesEachValue()
    {
      var generator = new ScriptGenerator(new PythonGeneratorOptions { Script = "def main(config):\n    return 'item' + str(config['config_row_index'] * 2)\n" });

      Assert.Equal(new object[] { "item0", "item2", "item4" }, Enumerable.Range(0, 3).Select(i => generator.Generate(null)));
    }

    [Fact]
    public void AnExpressionScriptIsEvaluatedForEachValue()
    {
      var generator = new ScriptGenerator(new PythonGeneratorOptions { Script = "config['config_row_index'] + 100" });

      Assert.Equal(new object[] { 100, 101, 102 }, Enumerable.Range(0, 3).Select(i => generator.Generate(null)));
    }
  }
}
