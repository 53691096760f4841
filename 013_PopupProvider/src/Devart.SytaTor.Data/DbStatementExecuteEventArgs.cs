using System;
using Devart.Common;

namespace Devart.SytaTor.Data
{
  public class DbStatementExecuteEventArgs : EventArgs
  {
    public DbStatementExecuteEventArgs(string text, SqlStatementType statementType)
    {
      Text = text;
      StatementType = statementType;
    }

    public string Text { get; private set; }

    public SqlStatementType StatementType { get; private set; }
  }
}
