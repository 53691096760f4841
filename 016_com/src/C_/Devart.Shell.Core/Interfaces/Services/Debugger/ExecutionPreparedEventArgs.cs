/*
 * Event data that hands handlers a list of debug statement infos, keeping the same list reference
 * the constructor received.
 */
using System.Collections.Generic;
using Devart.Shell.Debugger;

namespace Devart.Shell.Core.Interfaces.Services.Debugger {
  public class ExecutionPreparedEventArgs : System.EventArgs {
    readonly IList<DebugStatementInfo> _statements;
    public IList<DebugStatementInfo> Statements { get { return _statements; } }

    public ExecutionPreparedEventArgs(IList<DebugStatementInfo> statements) {
      _statements = statements;
    }
  }
}
