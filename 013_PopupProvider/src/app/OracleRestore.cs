/*
 * Runs an Oracle restore through the shared Restore logic. Each executed statement is routed to
 * BeforeStatementExecution, the SQL executor checks parameters, and ALTER SESSION SET
 * CURRENT_SCHEMA is skipped when Database is set.
 */
using System;

using Devart.Common;
using Devart.Data.Oracle;
using Devart.SytaTor.Data;
using Devart.SytaTor.SchemaTools;

using OracleScript = Devart.Data.Oracle.OracleScript;

namespace Devart.SytaTor.Oracle
{
	internal class OracleRestore : Restore
	{
		protected override IDbScript CreateScript(IDbConnectionExtension connection)
		{
			// Cleared before the base call, so anything base.CreateScript reads from it sees
			// false; the forwarding handler is attached here instead.
			subscribeForExecutionEvent = false;
			OracleScript oracleScript = (OracleScript)base.CreateScript(connection);
			oracleScript.SqlStatementExecute += script_SqlStatementExecute;
			return oracleScript;
		}

		protected override bool HaveToIgnoreStatement(DbStatementExecuteEventArgs args)
		{
			if (!string.IsNullOrEmpty(Database) && args.StatementType == SqlStatementType.ALTER)
			{
				Lexer lexer = GetLexer(args.Text);
				lexer.GetNextToken();
				// Skips the first token (ALTER) and compares the next three case-insensitively.
				// For example, "alter session set current_schema = HR" yields true.
				if (string.Compare(lexer.GetNextToken().ToString(), "SESSION", StringComparison.OrdinalIgnoreCase) == 0 && string.Compare(lexer.GetNextToken().ToString(), "SET", StringComparison.OrdinalIgnoreCase) == 0 && string.Compare(lexer.GetNextToken().ToString(), "CURRENT_SCHEMA", StringComparison.OrdinalIgnoreCase) == 0)
				{
					return true;
				}
			}
			return false;
		}

		protected override ISqlExecutor CreateSqlExecutor(IDbConnectionExtension connection)
		{
			ISqlExecutor sqlExecutor = base.CreateSqlExecutor(connection);
			sqlExecutor.ParameterCheck = true;
			return sqlExecutor;
		}

		private void script_SqlStatementExecute(object sender, SqlStatementExecuteEventArgs e)
		{
			BeforeStatementExecution(sender, e);
		}
	}
}
