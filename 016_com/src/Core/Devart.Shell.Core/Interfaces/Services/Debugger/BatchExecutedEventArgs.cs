/*
 * Extends statement event data with the executed command, its affected record count and its result
 * data reader, all fixed at construction.
 */
using System.Data;
using Devart.Shell.Debugger;

namespace Devart.Shell.Core.Interfaces.Services.Debugger {
  public class BatchExecutedEventArgs :ExpressionExecuteEventArgs {
    readonly IDbCommand _command;
    readonly int _recordsAffected;
    readonly IDataReader _resultSet;

    public IDbCommand Command { get { return _command; } }
    public int RecordsAffected { get { return _recordsAffected; } }
    public IDataReader ResultSet { get { return _resultSet; } }

    public BatchExecutedEventArgs(DebugStatementInfo statementInfo, IDbCommand command, int recordsAffected, IDataReader resultSet) : base(statementInfo) {
      _command = command;
      _recordsAffected = recordsAffected;
      _resultSet = resultSet;
    }
  }
}
