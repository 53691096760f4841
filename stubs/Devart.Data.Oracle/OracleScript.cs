// Stand-in for Devart.Data.Oracle.OracleScript (dotConnect for Oracle): an SQL*Plus-style script. Statements end
// with ';'; PL/SQL blocks and CREATE of procedures, functions, packages, types and triggers end with a line holding
// only '/'. Comment lines and SQL*Plus commands (SET, PROMPT, SPOOL) are left out.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Devart.Data.Oracle
{
  public class OracleScript : Devart.Common.DbScript
  {
    private static readonly Regex PlSqlStart = new Regex(@"^\s*(BEGIN|DECLARE|CREATE\s+(OR\s+REPLACE\s+)?(EDITIONABLE\s+|NONEDITIONABLE\s+)?(PROCEDURE|FUNCTION|PACKAGE|TYPE|TRIGGER))\b", RegexOptions.IgnoreCase);
    private static readonly Regex SqlPlusCommand = new Regex(@"^\s*(SET|PROMPT|SPOOL|REM)\b", RegexOptions.IgnoreCase);

    protected override IEnumerable<string> SplitStatements(string text)
    {
      StringBuilder statement = new StringBuilder();
      bool block = false;
      foreach (string line in text.Replace("\r\n", "\n").Split('\n'))
      {
        string trimmed = line.Trim();
        if (statement.Length == 0)
        {
          if (trimmed.Length == 0 || trimmed.StartsWith("--", StringComparison.Ordinal) || trimmed == "/" || SqlPlusCommand.IsMatch(trimmed))
            continue;
          block = PlSqlStart.IsMatch(trimmed);
        }
        if (block)
        {
          if (trimmed == "/")
          {
            yield return statement.ToString().TrimEnd();
            statement.Clear();
            continue;
          }
          statement.AppendLine(line);
          continue;
        }
        statement.AppendLine(line);
        if (trimmed.EndsWith(";", StringComparison.Ordinal))
        {
          string statementText = statement.ToString().TrimEnd();
          yield return statementText.Substring(0, statementText.Length - 1).TrimEnd();
          statement.Clear();
        }
      }
      if (statement.ToString().Trim().Length > 0)
        yield return statement.ToString().Trim().TrimEnd(';');
    }
  }
}
