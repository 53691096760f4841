using System; // "InvalidOperationException".
using System.Text; // "StringBuilder".

using System.Data; // "CommandType".
using Devart.Data.Oracle; // "OracleCommand", "OracleParameter", "OracleDbType", "OracleException".

using Devart.SytaTor.Oracle; // "OracleAlert".

namespace Devart.SytaTor.Oracle
{
	/// <summary>
	///  Low-level management of DBMS_ALERT advanced queuing via PL/SQL commands submission.
	/// </summary>
	internal class OracleALERT
	{
		#region Utility
		/// <summary>
		/// Initializes internals of PL/SQL stored procedure DBMS_ALERT.WAITANY execution.
		/// </summary>
		/// <param name="command">Command to prepare for calls of DBMS_ALERT package procedure at.</param>
		private void InitWaitAny(OracleCommand command)
		{
			if (command == null) { return; }
			// Prepare a strictly defined query:
			command.CommandType = CommandType.Text;
			command.CommandText = "BEGIN DBMS_ALERT.WAITANY(:alertName, :message, :status, :timeout); END;";
			// The command may be reused, so binds left from an earlier call are dropped first.
			command.Parameters.Clear();
			OracleParameter param = command.Parameters.Add("alertName", OracleDbType.VarChar);
			param.Direction = ParameterDirection.Output;
			param = command.Parameters.Add("message", OracleDbType.VarChar);
			param.Direction = ParameterDirection.Output;
			param = command.Parameters.Add("status", OracleDbType.Integer);
			param.Direction = ParameterDirection.Output;
			// This name must match the lookup in WaitALERTAny, which sets the value by "timeOut".
			param = command.Parameters.Add("timeOut", OracleDbType.Number);
			param.Direction = ParameterDirection.Input;
			// Placeholder only. WaitALERTAny always overwrites it with the caller's timeout.
			param.Value = 0;
		}
		private void InitSignal(OracleCommand command)
		{
			if (command == null) { return; }
			// Prepare a strictly defined query:
			command.CommandType = CommandType.Text;
			command.CommandText = "BEGIN DBMS_ALERT.SIGNAL(:alert, :message); END;";
			command.Parameters.Clear();
			OracleParameter param = command.Parameters.Add("alert", OracleDbType.VarChar);
			param.Direction = ParameterDirection.Input;
			param = command.Parameters.Add("message", OracleDbType.VarChar);
			param.Direction = ParameterDirection.Input;
		}
		private void InitAlerting(OracleCommand command)
		{
			if (command == null) { return; }
			// Prepare a strictly defined query:
			command.CommandType = CommandType.Text;
			// Callers overwrite this text. This method exists to clear the parameters so the
			// generated names start at alert0.
			command.CommandText =
				"BEGIN DBMS_ALERT.WAITANY(:alertName, :message, :status, :timeout); END;";
			command.Parameters.Clear();
		}
		#endregion
		#region Funcionality
		/// <summary>
		/// Invokes a call of DBMS_ALERT.REGISTER PL/SQL package procedure as at options given.
		/// </summary>
		/// <param name="command">OracleCommand object to connect to database by.</param>
		/// <param name="alertNames">Names of registered alerts (separated by ',').</param>
		/// <exception cref="Devart.Data.Oracle.OracleException">Oracle DBMS exception during command actions.</exception>
		internal void RegisterALERT(OracleCommand command, string alertNames)
		{
			if (alertNames == string.Empty) { return; }
			if (command == null) { throw new ArgumentNullException("command is not set."); }
			try
			{
				// Clear and prepare internal command for WaitAny specific.
				InitAlerting(command);
				// Convert "alertNames" to an array of strings where they were jointed by ','.
				StringBuilder builder = new StringBuilder();
				builder.Append("BEGIN ");
				int nextStart = 0, nextComma = 0;
				do
				{
					// The count limits the search to the rest of the string. For a trailing comma,
					// as in "a,b,", nextStart equals Length, the search returns -1, and the empty
					// tail is skipped.
					nextComma = alertNames.IndexOf(",", nextStart, alertNames.Length - nextStart);
					string alertName;
					if (nextComma > -1)
					{
						alertName = alertNames.Substring(nextStart, nextComma - nextStart);
					}
					else
					{
						alertName = alertNames.Substring(nextStart, alertNames.Length - nextStart);
					}
					alertName = alertName.Trim();
					if (!alertName.Equals(string.Empty))
					{
						// Parameters were cleared just before, so names run alert0, alert1, and so
						// on. "a, ,b" binds alert0="a" and alert1="b", and blank entries are
						// skipped.
						string paramName = "alert" + command.Parameters.Count;
						builder.Append("DBMS_ALERT.REGISTER(:").Append(paramName).Append(");");
						command.Parameters.Add(paramName, OracleDbType.VarChar).Value = alertName;
					}
					// On the last piece nextComma is -1, so this resets nextStart to 0, but the
					// loop ends anyway.
					nextStart = nextComma + 1;
				} while (nextComma > -1);
				builder.Append("END;");
				command.CommandText = builder.ToString();
				command.ExecuteNonQuery();
			}
			catch (OracleException) { throw; }
			catch { /*Exception were disposed.*/ }
		}
		/// <summary>
		/// Invokes a call of DBMS_ALERT.REMOVE PL/SQL package procedure as at options given.
		/// </summary>
		/// <param name="command">OracleCommand object to connect to database by.</param>
		/// <param name="moveAll">Special case of a call for removing all ALERTs the SESSION listens to.</param>
		/// <param name="alertNames">Names of registered alerts to stop listening to.</param>
		/// <exception cref="Devart.Data.Oracle.OracleException">Oracle DBMS exception during command actions.</exception>
		internal void RemoveALERT(OracleCommand command, bool moveAll, string alertNames)
		{
			// With moveAll set, alertNames is not read at all.
			if (!moveAll && alertNames == string.Empty) { return; }
			if (command == null) { throw new ArgumentNullException("command is not set."); }
			try
			{
				// Clear and prepare internal command for WaitAny specific.
				InitAlerting(command);
				// If all ALERT names given, remove them all.
				// Otherwise retrieve names from the given aggregating string.
				string commandText = string.Empty;
				if (moveAll)
				{
					commandText = "BEGIN DBMS_ALERT.REMOVEALL; END;";
				}
				else
				{
					// Convert "alertNames" to an array of strings where they were jointed by ','.
					StringBuilder builder = new StringBuilder();
					builder.Append("BEGIN ");
					int nextStart = 0, nextComma = 0;
					do
					{
						nextComma = alertNames.IndexOf(",", nextStart, alertNames.Length - nextStart);
						string alertName;
						if (nextComma > -1)
						{
							alertName = alertNames.Substring(nextStart, nextComma - nextStart);
						}
						else
						{
							alertName = alertNames.Substring(nextStart, alertNames.Length - nextStart);
						}
						alertName = alertName.Trim();
						if (!alertName.Equals(string.Empty))
						{
							// Same numbering as in RegisterALERT: alert0, alert1, ... after the
							// parameters are cleared.
							string paramName = "alert" + command.Parameters.Count;
							builder.Append("DBMS_ALERT.REMOVE(:").Append(paramName).Append(");");
							command.Parameters.Add(paramName, OracleDbType.VarChar).Value = alertName;
						}
						nextStart = nextComma + 1;
					} while (nextComma > -1);
					builder.Append("END;");
					commandText = builder.ToString();
				}
				command.CommandText = commandText;
				command.ExecuteNonQuery();
			}
			catch (OracleException) { throw; }
			catch { /* Exceptions were disposed. */}
		}
		/// <summary>
		/// Invokes a call of DBMS_ALERT.SIGNAL PL/SQL cpmmand as at options given.
		/// </summary>
		/// <param name="command">OracleCommand object to connect to database by.</param>
		/// <param name="alert">Name of the ALERT server to signal the sent message.</param>
		/// <param name="message">Single message of text type to be signaled to the ALERT server.</param>
		internal void SignalALERT(OracleCommand command, string alert, string message)
		{
			if (alert.Equals(string.Empty)) { return; }
			if (command == null) { throw new ArgumentNullException("command is not set."); }
			try
			{
				InitSignal(command);
				// These names must match the parameters added in InitSignal.
				command.Parameters["alert"].Value = alert;
				command.Parameters["message"].Value = message;
				command.ExecuteNonQuery();
				// DBMS_ALERT delivers a signal to waiters only when the signalling transaction
				// commits, so with AutoCommit off the commit is needed to send the message.
				if (!command.Connection.AutoCommit)
				{
					command.Connection.Commit();
				}
			}
			catch (OracleException) { throw; }
			catch (InvalidOperationException) { throw; }
			catch (Exception) { }
		}
		#endregion
		#region Execution
		/// <summary>
		/// Invokes a call of DBMS_ALERT.WAITANY PL/SQL procedure, retrieves message if any.
		/// </summary>
		/// <param name="command">OracleCommand object to connect to database by.</param>
		/// <param name="timeOut">TimeOut in seconds for procedure will wait for poll pipe for.</param>
		/// <returns>OracleAlert message of alert information retrieved from poll pipe.</returns>
		/// <exception cref="Devart.Data.Oracle.OracleException">Oracle DBMS exception during command actions.</exception>
		internal OracleAlert WaitALERTAny(OracleCommand command, int timeOut)
		{
			OracleAlert alert = null;
			if (command == null) { throw new ArgumentNullException("command is not set."); }
			try
			{
				// To execute internally doesn't have to be in a transaction.
				if (!command.Connection.AutoCommit)
				{
					// Commit any pending work before waiting, so the wait does not run inside a
					// transaction left open by earlier commands on this connection.
					command.Connection.Commit();
				}
				InitWaitAny(command);
				// The value is in seconds and must be set after InitWaitAny, which resets it to 0.
				command.Parameters["timeOut"].Value = timeOut; // Waiting time for execution to effect. The rest takes place.
				command.ExecuteNonQuery();
				OracleParameter param = command.Parameters["status"];
				// Status 0 means a signal arrived and 1 means the wait timed out.
				int ExecuteOption = (int)param.Value;
				// 0- The call completed because a signal arrived.
				// 1- The call completed because it timed out waiting for a signal.
				if (ExecuteOption == 0)
				{
					string alertName = string.Empty, messageInfo = string.Empty;
					// Try to receive alert information.
					param = command.Parameters["alertName"];
					// A non-string value such as DBNull leaves the name empty instead of failing.
					if (param.Value is string) { alertName = param.Value.ToString(); }
					param = command.Parameters["message"];
					if (param.Value is string) { messageInfo = param.Value.ToString(); }
					// Compose "OracleAlert" message which will be notified to subscribers at.
					alert = new OracleAlert(alertName, messageInfo);
				}
				else if (ExecuteOption == 1)
				{ // Not alerted.
					// Any status other than 0 also returns null.
					alert = null;
				}
			}
			catch (OracleException) { throw; }
			catch (Exception) { throw; }
			return alert;
		}
		#endregion
	}
}
