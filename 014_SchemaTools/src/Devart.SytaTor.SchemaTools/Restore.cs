using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Devart.Common;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Data;
using Ionic.Zip;

namespace Devart.SytaTor.SchemaTools
{
  public class Restore : IDisposable
  {
    private static readonly Regex BatchSeparator = new Regex(@"^\s*GO\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Multiline);
    private DbConnection connection;
    protected bool subscribeForExecutionEvent;

    public Guid Provider { get; set; }

    public string ConnectionString { get; set; }

    public string Database { get; set; }

    public string FileName { get; set; }

    public string Password { get; set; }

    public Encoding Encoding { get; set; }

    public bool CreateDbIfNotExists { get; set; }

    public ErrorHandlingMode ErrorHandlingMode { get; set; }

    public int ErrorCount { get; private set; }

    public event EventHandler<OutputMessageEventArgs> Output;

    public virtual DbConnection CreateConnection(string connectionString)
    {
      IIocContainer container = Provider == Guid.Empty ? null : ServiceManager.GetContainer(Provider);
      if (container == null)
        throw new NotSupportedException();
      DbConnection result = container.Resolve<DbProviderFactory>().CreateConnection();
      result.ConnectionString = connectionString;
      return result;
    }

    public virtual bool IsAzure(DbConnection connection)
    {
      return false;
    }

    protected virtual string GetCreateDatabaseText(string database)
    {
      return "CREATE DATABASE " + database;
    }

    public string ReadScript()
    {
      if (!string.Equals(Path.GetExtension(FileName), ".zip", StringComparison.OrdinalIgnoreCase))
        return File.ReadAllText(FileName, Encoding ?? FileUtils.GetFileEncoding(FileName));
      using (ZipFile zipFile = ZipFile.Read(FileName))
      {
        List<ZipEntry> scripts = zipFile.Entries.Where(e => string.Equals(Path.GetExtension(e.FileName), ".sql", StringComparison.OrdinalIgnoreCase)).ToList();
        if (scripts.Count == 0)
          throw new MessageException(DbErrorsRes.ErrorNoSqlInArchive);
        if (scripts.Count > 1)
          throw new MessageException(DbErrorsRes.ErrorSeveralSqlInArchive);
        if (scripts[0].UsesEncryption)
        {
          if (string.IsNullOrEmpty(Password))
            throw new MessageException(DbErrorsRes.InvalidZipPassword);
          scripts[0].Password = Password;
        }
        using (MemoryStream stream = new MemoryStream())
        {
          try
          {
            scripts[0].Extract(stream);
          }
          catch (BadPasswordException)
          {
            throw new MessageException(DbErrorsRes.InvalidZipPassword);
          }
          byte[] bytes = stream.ToArray();
          Encoding encoding = Encoding ?? FileUtils.GetEncoding(bytes);
          string text = encoding.GetString(bytes);
          return text.Length > 0 && text[0] == '\uFEFF' ? text.Substring(1) : text;
        }
      }
    }

    public virtual IList<string> SplitBatches(string script)
    {
      return BatchSeparator.Split(script).Where(b => b.Trim().Length > 0).ToList();
    }

    public void Connect()
    {
      connection = CreateConnection(ConnectionString);
      connection.Open();
      if (string.IsNullOrEmpty(Database))
        return;
      if (CreateDbIfNotExists)
        ExecuteBatch(GetCreateDatabaseText(Database));
      connection.ChangeDatabase(Database);
    }

    public int Execute(string script)
    {
      ErrorCount = 0;
      IDbConnectionExtension extension = connection as IDbConnectionExtension;
      if (extension != null)
        return ExecuteScript(extension, script);
      foreach (string batch in SplitBatches(script))
      {
        try
        {
          ExecuteBatch(batch);
        }
        catch (DbException e)
        {
          ErrorCount++;
          OnOutput(e.Message);
          if (ErrorHandlingMode == ErrorHandlingMode.Stop)
            throw;
        }
      }
      return ErrorCount;
    }

    private int ExecuteScript(IDbConnectionExtension extension, string text)
    {
      subscribeForExecutionEvent = true;
      IDbScript script = CreateScript(extension);
      if (subscribeForExecutionEvent)
        script.SqlStatementExecute += BeforeStatementExecution;
      script.Error += (sender, e) =>
      {
        ErrorCount++;
        OnOutput(e.Exception.Message);
        e.Ignore = ErrorHandlingMode == ErrorHandlingMode.Ignore;
      };
      script.ScriptText = text;
      script.Execute(CreateSqlExecutor(extension));
      return ErrorCount;
    }

    protected virtual IDbScript CreateScript(IDbConnectionExtension connection)
    {
      return connection.CreateScript();
    }

    protected virtual ISqlExecutor CreateSqlExecutor(IDbConnectionExtension connection)
    {
      return connection.CreateSqlExecutor();
    }

    protected virtual bool HaveToIgnoreStatement(DbStatementExecuteEventArgs args)
    {
      return false;
    }

    protected Lexer GetLexer(string text)
    {
      return new Lexer(text, new string[0], new string[0], LexerBehavior.None);
    }

    protected void BeforeStatementExecution(object sender, SqlStatementExecuteEventArgs e)
    {
      if (HaveToIgnoreStatement(new DbStatementExecuteEventArgs(e.Text, e.StatementType)))
        e.Skip = true;
    }

    protected virtual void ExecuteBatch(string batch)
    {
      using (DbCommand command = connection.CreateCommand())
      {
        command.CommandText = batch;
        command.ExecuteNonQuery();
      }
    }

    protected void OnOutput(string message)
    {
      Output?.Invoke(this, new OutputMessageEventArgs(message));
    }

    public void Dispose()
    {
      connection?.Dispose();
      connection = null;
    }
  }
}
