// Stand-in for the script runner of Devart.Data (the maker's dotConnect core, namespace Devart.Common): a script is
// split into statements by the provider's rules; each statement is announced by SqlStatementExecute (a handler may skip
// it) and run through the connection's executor; a failing statement raises Error, which may ignore it.
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Devart.Common
{
  public enum SqlStatementType
  {
    UNKNOWN,
    SELECT,
    INSERT,
    UPDATE,
    DELETE,
    CREATE,
    ALTER,
    DROP,
    BLOCK
  }

  public class SqlStatementExecuteEventArgs : EventArgs
  {
    public SqlStatementExecuteEventArgs(string text, SqlStatementType statementType)
    {
      Text = text;
      StatementType = statementType;
    }

    public string Text { get; private set; }

    public SqlStatementType StatementType { get; private set; }

    public bool Skip { get; set; }
  }

  public delegate void SqlStatementExecuteEventHandler(object sender, SqlStatementExecuteEventArgs e);

  public class ScriptErrorEventArgs : EventArgs
  {
    public ScriptErrorEventArgs(DbException exception, string text)
    {
      Exception = exception;
      Text = text;
    }

    public DbException Exception { get; private set; }

    public string Text { get; private set; }

    public bool Ignore { get; set; }
  }

  public interface ISqlExecutor
  {
    bool ParameterCheck { get; set; }

    void Execute(string text);
  }

  public interface IDbScript
  {
    string ScriptText { get; set; }

    event SqlStatementExecuteEventHandler SqlStatementExecute;

    event EventHandler<ScriptErrorEventArgs> Error;

    void Execute(ISqlExecutor executor);
  }

  public interface IDbConnectionExtension
  {
    IDbScript CreateScript();

    ISqlExecutor CreateSqlExecutor();
  }

  public abstract class DbScript : IDbScript
  {
    public string ScriptText { get; set; }

    public event SqlStatementExecuteEventHandler SqlStatementExecute;

    public event EventHandler<ScriptErrorEventArgs> Error;

    protected abstract IEnumerable<string> SplitStatements(string text);

    public void Execute(ISqlExecutor executor)
    {
      foreach (string statement in SplitStatements(ScriptText ?? string.Empty))
      {
        SqlStatementExecuteEventArgs args = new SqlStatementExecuteEventArgs(statement, GetStatementType(statement));
        SqlStatementExecute?.Invoke(this, args);
        if (args.Skip)
          continue;
        try
        {
          executor.Execute(statement);
        }
        catch (DbException e)
        {
          ScriptErrorEventArgs error = new ScriptErrorEventArgs(e, statement);
          Error?.Invoke(this, error);
          if (!error.Ignore)
            throw;
        }
      }
    }

    private static SqlStatementType GetStatementType(string statement)
    {
      Token token = new Lexer(statement, new string[0], new string[0], LexerBehavior.None).GetNextToken();
      SqlStatementType type;
      string word = token.ToString().ToUpperInvariant();
      if (word == "BEGIN" || word == "DECLARE")
        return SqlStatementType.BLOCK;
      return Enum.TryParse(word, out type) ? type : SqlStatementType.UNKNOWN;
    }
  }
}
