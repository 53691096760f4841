/*
 * Builds and runs Oracle DBMS_ALERT PL/SQL blocks on a command supplied by the caller: registering
 * and removing alert names, signalling an alert with a message, and waiting for any registered
 * alert. Each internal method first resets the command through one of the private Initialize
 * helpers, which set its type and text and clear its parameters, so one command object can be
 * reused across calls but keeps nothing from before. Registering and removing split a
 * comma-separated name list into bind parameters alert0, alert1 and so on, one call per name
 * inside a single anonymous block. Waiting commits any open transaction, then returns the received
 * alert as an OracleAlert, or null when no alert arrives.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Devart.Data.Oracle;
using OracleAlert = Devart.SytaTor.Oracle.OracleAlert;

namespace OracleAlerts
{
	/// <summary>
	/// Holds no state, so every method depends only on the command passed to it.
	/// </summary>
	internal class OracleUtils
	{
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public OracleUtils()
		{
		}

		#region Service methods
		/// <summary>
		/// Binds the alert name, the message and the status as output parameters, which WaitAlert
		/// reads after execution; the timeout input starts at 0 and WaitAlert overwrites it before
		/// running.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void InitializeWaitSignAlertCommand(
			OracleCommand command)
		{
			if (command == null)
				return;
			command.CommandType = CommandType.Text;
			command.CommandText = "BEGIN DBMS_ALERT.WAITANY(:alertName, :message, :status, :timeout); END;";
			// Clearing drops parameters left from an earlier use of the same command, so the names
			// added next cannot collide.
			command.Parameters.Clear();
			OracleParameter parameter = command.Parameters.Add("alertName", OracleDbType.VarChar);
			parameter.Direction = ParameterDirection.Output;
			parameter = command.Parameters.Add("message", OracleDbType.VarChar);
			parameter.Direction = ParameterDirection.Output;
			parameter = command.Parameters.Add("status", OracleDbType.Integer);
			parameter.Direction = ParameterDirection.Output;
			parameter = command.Parameters.Add("timeOut", OracleDbType.Float);
			parameter.Direction = ParameterDirection.Input;
			parameter.Value = 0;
		}
		/// <summary>
		/// Both parameters are inputs that SignalAlert fills by name before executing.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void InitializeSignAlertCommand(
			OracleCommand command)
		{
			if (command == null)
				return;
			command.CommandType = CommandType.Text;
			command.CommandText = "BEGIN DBMS_ALERT.SIGNAL(:alert, :message); END;";
			command.Parameters.Clear();
			OracleParameter parameter = command.Parameters.Add("alert", OracleDbType.VarChar);
			parameter.Direction = ParameterDirection.Input;
			parameter = command.Parameters.Add("message", OracleDbType.VarChar);
			parameter.Direction = ParameterDirection.Input;
		}

		/// <summary>
		/// Adds no parameters; RegisterAlert and RemoveAlert call it only to reset the type and
		/// clear the parameters, then replace the text with their own block.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void InitializeWaitForSecTypeAlertCommand(
			OracleCommand command)
		{
			if (command == null)
				return;
			command.CommandType = CommandType.Text;
			command.CommandText = "BEGIN DBMS_ALERT.WAITANY(:alertName, :message, :status, :timeout); END;";
			command.Parameters.Clear();
		}
		/// <summary>
		/// An empty name list returns without touching the command. For "A, ,B" the loop binds
		/// alert0 = "A", skips the blank middle piece and binds alert1 = "B", producing "BEGIN
		/// DBMS_ALERT.REGISTER(:alert0);DBMS_ALERT.REGISTER(:alert1);END;".
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		internal void RegisterAlert(OracleCommand command, string alertName)
		{
			if (alertName == string.Empty)
				return;
			if (command == null)
				throw new ArgumentNullException("command is not set.");
			try
			{
				this.InitializeWaitForSecTypeAlertCommand(command);
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append("BEGIN ");
				int start = 0;
				int i;
				do
				{
					// After a trailing comma start equals the length, so the count is 0, IndexOf
					// returns -1 and the empty last piece is skipped.
					i = alertName.IndexOf(",", start, alertName.Length - start);
					string substring;
					if (i > -1)
						substring = alertName.Substring(start, i - start);
					else
						substring = alertName.Substring(start, alertName.Length - start);
					substring = substring.Trim();
					if (!substring.Equals(string.Empty))
					{
						// Parameters were cleared just before, so the count gives consecutive
						// suffixes starting at 0.
						string parameterName = "alert" + command.Parameters.Count;
						command.Parameters.Add(parameterName, OracleDbType.VarChar).Value = substring;
						sb.Append("DBMS_ALERT.REGISTER(:").Append(parameterName).Append(");");
					}
					// On the last piece i is -1, which resets start to 0, but the loop exits at
					// once.
					start = i + 1;
				} while (i > -1);
				sb.Append("END;");
				command.CommandText = sb.ToString();
				command.ExecuteNonQuery();
			}
			catch (OracleException)
			{
				// Only Oracle errors reach the caller; any other exception is swallowed by the
				// empty catch below.
				throw;
			}
			catch { }
		}
		/// <summary>
		/// When removeall is true the names are ignored and a single REMOVEALL is issued; otherwise
		/// the names are split and bound exactly as in RegisterAlert.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		internal void RemoveAlert(OracleCommand command, bool removeall, string names)
		{
			if (!removeall && names == string.Empty)
				return;
			if (command == null)
				throw new ArgumentNullException("command is not set.");
			try
			{
				this.InitializeWaitForSecTypeAlertCommand(command);
				string removeCommand = string.Empty;
				if (removeall)
				{
					removeCommand = "BEGIN DBMS_ALERT.REMOVEALL; END;";
				}
				else
				{
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					sb.Append("BEGIN ");
					int start = 0;
					int i;
					do
					{
						i = names.IndexOf(",", start, names.Length - start);
						string substring;
						if (i > -1)
							substring = names.Substring(start, i - start);
						else
							substring = names.Substring(start, names.Length - start);
						substring = substring.Trim();
						if (!substring.Equals(string.Empty))
						{
							string parameterName = "alert" + command.Parameters.Count;
							command.Parameters.Add(parameterName, OracleDbType.VarChar).Value = substring;
							sb.Append("DBMS_ALERT.REMOVE(:").Append(parameterName).Append(");");
						}
						start = i + 1;
					} while (i > -1);
					sb.Append("END;");
					removeCommand = sb.ToString();
				}
				command.CommandText = removeCommand;
				command.ExecuteNonQuery();
			}
			catch (OracleException)
			{
				throw;
			}
			catch { }
		}
		/// <summary>
		/// An empty name returns at once. A DBMS_ALERT signal is delivered only when its
		/// transaction commits, so a manual-commit connection is committed here, which also commits
		/// any other pending work on it.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		internal void SignalAlert(OracleCommand command, string name, string message)
		{
			if (name.Equals(string.Empty))
				return;
			if (command == null)
				throw new ArgumentNullException("command is not set.");
			try
			{
				this.InitializeSignAlertCommand(command);
				command.Parameters["alert"].Value = name;
				command.Parameters["message"].Value = message;
				command.ExecuteNonQuery();
				if (!command.Connection.AutoCommit)
					command.Connection.Commit();
			}
			catch (OracleException)
			{
				throw;
			}
			catch (InvalidOperationException)
			{
				// Oracle errors and InvalidOperationException propagate; any other exception is
				// swallowed.
				throw;
			}
			catch (Exception)
			{ }
		}
		/// <summary>
		/// Status 0 yields an OracleAlert, status 1 yields null, and any other status also leaves
		/// the result null. Unlike the other methods, every exception is rethrown.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		internal OracleAlert WaitAlert(OracleCommand command, int timeout)
		{
			OracleAlert alert = null;
			if (command == null)
				throw new ArgumentNullException("command is not set.");
			try
			{
				// Any pending transaction on a manual-commit connection is committed before the
				// call blocks.
				if (!command.Connection.AutoCommit)
					command.Connection.Commit();
				this.InitializeWaitSignAlertCommand(command);
				// The value set here replaces the default of 0 set by
				// InitializeWaitSignAlertCommand.
				command.Parameters["timeOut"].Value = timeout;
				command.ExecuteNonQuery();
				OracleParameter statusParameter = command.Parameters["status"];
				int status = (int)statusParameter.Value;
				if (status == 0) // success
				{
					string name = string.Empty;
					string message = string.Empty;
					statusParameter = command.Parameters["alertName"];
					// A value that is not a string, such as DBNull, leaves the name empty; the
					// message is handled the same way below.
					if (statusParameter.Value is string)
						name = statusParameter.Value.ToString();
					statusParameter = command.Parameters["message"];
					if (statusParameter.Value is string)
						message = statusParameter.Value.ToString();
					alert = new OracleAlert(name, message);
				}
				else if (status == 1) //timeout
				{
					alert = null;
				}
			}
			catch (OracleException)
			{
				throw;
			}
			catch (Exception)
			{
				throw;
			}
			return alert;
		}
		#endregion
	}
}
