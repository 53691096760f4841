/*
 * Event data carrying one debug statement info, set once in the constructor through a private
 * setter; batch execution event data derives from it.
 */
using System;
using Devart.Shell.Debugger;

namespace Devart.Shell.Core.Interfaces.Services.Debugger {
  public class ExpressionExecuteEventArgs :System.EventArgs {
    DebugStatementInfo _statementInfo;
    public DebugStatementInfo StatementInfo { get => _statementInfo; private set => _statementInfo = value; }

    public ExpressionExecuteEventArgs(DebugStatementInfo statementInfo) {
      StatementInfo = statementInfo;
    }
  }
}
