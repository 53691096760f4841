using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using IronPython.Hosting;
using Microsoft.Scripting;
using Microsoft.Scripting.Hosting;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [DgOptionsType(typeof(PythonGeneratorOptions))]
  public class PythonGenerator : DataGenerator<object>
  {
    private const string MainFunctionName = "main";

    private readonly PythonGeneratorOptions pythonOptions;
    private readonly Dictionary<string, object> config = new Dictionary<string, object>();
    private ScriptEngine engine;
    private ScriptScope scope;
    private CompiledCode code;
    private object main;
    private int rowIndex;

    public PythonGenerator(IGeneratorOptions options)
      : base(options)
    {
      pythonOptions = (PythonGeneratorOptions)options;
    }

    protected override object GenerateNextRandom(IDgContext context)
    {
      if (string.IsNullOrWhiteSpace(pythonOptions.Script))
        return DBNull.Value;

      config["config_row_index"] = rowIndex++;
      object value;
      if (engine == null)
      {
        engine = Python.CreateEngine();
        scope = engine.CreateScope();
        config["config_row_count"] = pythonOptions.RowsCountToGenerate;
        config["config_seed"] = pythonOptions.SeedValue;
        scope.SetVariable("config", config);
        code = engine.CreateScriptSourceFromString(pythonOptions.Script, SourceCodeKind.AutoDetect).Compile();
        value = code.Execute(scope);
        if (scope.TryGetVariable(MainFunctionName, out main) && !engine.Operations.IsCallable(main))
          main = null;
        if (main == null)
          return value ?? DBNull.Value;
      }

      value = main != null ? engine.Operations.Invoke(main, config) : code.Execute(scope);
      return value ?? DBNull.Value;
    }
  }
}
