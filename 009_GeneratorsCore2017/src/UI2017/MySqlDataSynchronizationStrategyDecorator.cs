/*
 * Overrides table clearing for MySQL: it logs the table, writes a comment into the script, then
 * adds a single semicolon-terminated DELETE statement, built by the DML generator, as a custom
 * statement.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Devart.Common;
using Devart.SytaTor.Compare;

namespace Devart.SytaTor.DataGeneration
{
  public class MySqlDataSynchronizationStrategyDecorator : DataSynchronizationStrategyDecorator {
    public MySqlDataSynchronizationStrategyDecorator(IDataSynchronizationStrategy strategy, IEnumerable<DgTable> tables, IDmlGenerator dmlGenerator)
      : base(strategy,tables, dmlGenerator) {      
    }


    /// <summary>
    /// Steps run in a set order: output message, script comment, then the statement, so the comment
    /// comes before the delete in the script.
    /// </summary>
    protected override void DeleteData(DgTable table)
    {
      Shell.ServiceManager.Output.OutputString("General", string.Format(DataGeneratorSR.OutputMessageDeleteFromTable, table.FullName));      
      ScriptBuilder.ProcessComment(string.Format(DataGeneratorSR.DeleteDataCommentStatement, table.FullName), true);

      var builder = new StringBuilder();

      StringBuilder sbDelete = new StringBuilder();
      // An empty DmlColumnInfo array passes no columns, so the DELETE is built from the table name
      // alone.
      sbDelete.Append(dmlGenerator.GenerateDelete(new DmlParameters(table.FullName) { EnforceDeleteStatement = true }, new DmlColumnInfo[0]));
      sbDelete.Append(";");
      builder.Append(sbDelete);
      // The text goes through ProcessDeleteStatement before it is added with the provider-specific
      // options.
      ScriptBuilder.ProcessCustomStatement(ProcessDeleteStatement(builder.ToString()), GetProviderSpecificOptions());
    }
    

  }
}
