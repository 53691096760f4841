using System.Collections.Generic;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.Compare;

namespace Devart.SytaTor.DataGeneration
{
  public class DataSynchronizationStrategyDecorator
  {
    protected readonly IDataSynchronizationStrategy strategy;
    protected readonly IDmlGenerator dmlGenerator;
    private readonly List<DgTable> tables;

    public DataSynchronizationStrategyDecorator(IDataSynchronizationStrategy strategy, IEnumerable<DgTable> tables, IDmlGenerator dmlGenerator)
    {
      this.strategy = strategy;
      this.tables = tables.ToList();
      this.dmlGenerator = dmlGenerator;
    }

    protected IScriptBuilder ScriptBuilder
    {
      get { return strategy.ScriptBuilder; }
    }

    public void DeleteData()
    {
      foreach (DgTable table in tables)
        DeleteData(table);
    }

    protected virtual void DeleteData(DgTable table)
    {
      ScriptBuilder.ProcessCustomStatement(ProcessDeleteStatement(dmlGenerator.GenerateDelete(new DmlParameters(table.FullName), new DmlColumnInfo[0])), GetProviderSpecificOptions());
    }

    protected virtual string ProcessDeleteStatement(string statement)
    {
      return statement;
    }

    protected IOptionGroup GetProviderSpecificOptions()
    {
      return strategy.Options;
    }
  }
}
