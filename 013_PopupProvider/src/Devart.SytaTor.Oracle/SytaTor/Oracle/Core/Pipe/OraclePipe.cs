/*
 * Wraps Oracle's DBMS_PIPE package over one OracleConnection and one reused OracleCommand. Purge,
 * both Send overloads and Receive first check that the connection is set and open, then lock the
 * instance and issue anonymous PL/SQL blocks through that command. Sending packs each message item
 * into the session buffer with its own PACK_MESSAGE call and then calls SEND_MESSAGE. Receiving
 * calls RECEIVE_MESSAGE, then asks NEXT_ITEM_TYPE and unpacks items until it returns 0.
 * OracleException and OraclePipeException propagate, while other exceptions are mostly swallowed
 * and the call returns quietly.
 */
using System;
using System.Text;
using System.Data;

using Devart.Data.Oracle;
using Devart.SytaTor.Data;

namespace Devart.SytaTor.Oracle
{
  /// <summary>
  /// Class representing an Oracle DBMS_PIPE application.
  /// </summary>
  /// <remarks>
  /// <para>
  ///   Oracle pipes can be used for communication between two sessions.
  /// </para>
  /// <para>
  ///   If you want to use DBMS_PIPE package, you should call the Send() method and 
  ///   the Receive() method. 
  /// </para>
  /// </remarks>
  public class OraclePipe : IDisposable
  {
    /// <summary>
    /// Upper bound and default for both timeouts, passed unchanged as the timeout argument to
    /// SEND_MESSAGE and RECEIVE_MESSAGE.
    /// </summary>
    private const int ONE_DAY_TIMEOUT = 86400000;
    /// <summary>
    /// Upper bound and default for MaxPipeSize, passed as the maxpipesize argument of SEND_MESSAGE.
    /// </summary>
    private const int MAX_PIPE_SIZE = 8192;

    private OracleConnection _connection;
    /// <summary>
    /// Created by the Connection setter on the first non-null connection and reused for every
    /// PL/SQL block. Its text and parameters are overwritten on each call, so all users of it must
    /// hold the instance lock.
    /// </summary>
    private OracleCommand _command;

    /// <summary>
    /// Starts empty rather than null, so the PipeName setter can call Equals on it without a null
    /// check.
    /// </summary>
    private string _pipeName = string.Empty;

    private int _sendTimeout = ONE_DAY_TIMEOUT;
    private int _receiveTimeout = ONE_DAY_TIMEOUT;
    private int _maxPipeSize = MAX_PIPE_SIZE;

    /// <summary>
    /// Creates a new instance of the OraclePipe class.
    /// </summary>
    public OraclePipe()
    {
    }

    /// <summary>
    /// Creates a new instance of the OraclePipe class with the given instance of OracleConnection.
    /// </summary>
    /// <param name="connection">OracleConnection to be used by OraclePipe.</param>
    /// <param name="pipeName">Name of the pipe. The name is limited to 128 bytes.</param>
    public OraclePipe(OracleConnection connection, string pipeName)
      : this()
    {
      // Goes through the setter, so a null connection is ignored and no command is created.
      Connection = connection;
      // Goes through the setter, so a name starting with "ORA$" leaves the pipe name empty.
      PipeName = pipeName;
    }

    /// <summary>
    /// Frees all used resources.
    /// </summary>
    public void Dispose()
    {
      // Only cancels a command that is still running, for example a Receive blocked in another
      // thread. The connection itself is neither closed nor disposed.
      if (_command != null && ((IDbCommandExtension)_command).IsExecuting)
      {
        _command.Cancel();
      }
    }

    /// <summary>
    /// Gets or sets the OracleConnection object which will be used by this OraclePipe object.
    /// </summary>
    public OracleConnection Connection
    {
      get { return _connection; }
      set
      {
        // Assigning the same connection or null does nothing, so once a connection is set it can
        // be replaced but never cleared.
        if (_connection == value
            || value == null)
        {
          return;
        }
        _connection = value;
        // The command is created once; later connection changes only retarget it.
        if (_command == null)
        {
          _command = new OracleCommand();
        }
        _command.Connection = _connection;
      }
    }

    /// <summary>
    /// Gets or sets the name of the pipe.
    /// </summary>
    public string PipeName
    {
      get { return _pipeName; }
      set
      {
        // A repeated name or one starting with "ORA$" is ignored without an error. A null value
        // throws NullReferenceException from StartsWith.
        if (this._pipeName.Equals(value)
            || value.StartsWith("ORA$"))
        {
          return;
        }
        _pipeName = value;
      }
    }

    /// <summary>
    /// Gets or sets the amount of time to wait for a send operation to complete.
    /// </summary>
    public int SendTimeout
    {
      get { return _sendTimeout; }
      set
      {
        // Out-of-range values are dropped: setting -1 or 86400001 keeps the previous timeout.
        if (value < 0 || value > ONE_DAY_TIMEOUT)
        {
          return;
        }
        _sendTimeout = value;
      }
    }

    /// <summary>
    /// Gets or sets the amount of time to wait for a receive operation to complete.
    /// </summary>
    public int ReceiveTimeout
    {
      get { return _receiveTimeout; }
      set
      {
        if (value < 0 || value > ONE_DAY_TIMEOUT)
        {
          return;
        }
        _receiveTimeout = value;
      }
    }

    /// <summary>
    /// Gets or sets the limit in bytes (integer between 0 and 8192) on the size of the message buffer. The data in the buffer was packed using the DBMS_PIPE.PACK_MESSAGE procedure, or like information. 
    /// <br></br>
    /// The default buffer size is 8192.
    /// </summary>
    public int MaxPipeSize
    {
      get { return _maxPipeSize; }
      set
      {
        // Only 0 to 8192 inclusive is accepted, so setting 10000 leaves the size at its previous
        // value, 8192 by default.
        if (value < 0 || value > MAX_PIPE_SIZE)
        {
          return;
        }
        _maxPipeSize = value;
      }
    }

    /// <summary>
    /// Throws away the contents of a named session (local) pipe.
    /// </summary>
    public void Purge()
    {
      if (_pipeName == null || PipeName.Equals(string.Empty))
      {
        throw new InvalidOperationException("PipeName is not set.");
      }
      if(_connection == null)
      {
        throw new OraclePipeException("Connection is not set.");
      }
      if(_connection.State != ConnectionState.Open)
      {
        throw new OraclePipeException("Connection is not opened.");
      }
      // Locking the instance serializes Purge with Send and Receive, which rewrite the same
      // command.
      lock (this)
      {
        try
        {
          string text;
          OracleParameter tmpParam;

          text = "BEGIN DBMS_PIPE.PURGE(:pipeName); END;";
          _command.CommandType = CommandType.Text;
          _command.CommandText = text;
          _command.Parameters.Clear();

          tmpParam = _command.Parameters.Add("pipeName", OracleDbType.VarChar);
          tmpParam.Direction = ParameterDirection.Input;
          tmpParam.Value = _pipeName;

          _command.ExecuteNonQuery();

          return;
        }
        catch (OracleException)
        {
          throw;
        }
        catch (OraclePipeException)
        {
          throw;
        }
        catch
        {
          // Exceptions other than Oracle or pipe errors are swallowed, and Purge returns as if it
          // had succeeded.
          return;
        }
      }
    }

    /// <summary>
    /// Implicitly buffers and sends a message through a pipe. 
    /// </summary>
    /// <param name="message">Message to be sent.</param>
    public void Send(OraclePipeMessage message)
    {
      if (message == null)
      {
        throw new ArgumentNullException("message is not set.");
      }
      if (_connection == null)
      {
        throw new OraclePipeException("Connection is not set.");
      }
      if (_connection.State != ConnectionState.Open)
      {
        throw new OraclePipeException("Connection is not opened.");
      }
      lock (this)
      {
        try
        {
          // Packing has to come first, because SEND_MESSAGE sends whatever is in the session's
          // local buffer.
          PackMessage(message);
          SendMessage();

          return;
        }
        catch (OracleException)
        {
          throw;
        }
        catch (OraclePipeException)
        {
          throw;
        }
        catch
        {
          return;
        }
      }
    }

    /// <summary>
    /// Implicitly buffers and sends a collection of message through a pipe.
    /// </summary>
    /// <param name="messages">Collection of messages to be sent.</param>
    public void Send(OraclePipeMessageCollection messages)
    {
      // An empty collection is rejected the same way as null, with ArgumentNullException.
      if (messages == null || messages.Count == 0)
      {
        throw new ArgumentNullException("messages is not set.");
      }
      if (_connection == null)
      {
        throw new OraclePipeException("Connection is not set.");
      }
      if (_connection.State != ConnectionState.Open)
      {
        throw new OraclePipeException("Connection is not opened.");
      }
      lock (this)
      {
        try
        {
          // All messages go into one buffer and leave as a single pipe message, and the receiver
          // gets them back as one collection.
          PackMessages(messages);
          SendMessage();

          return;
        }
        catch (OracleException)
        {
          throw;
        }
        catch (OraclePipeException)
        {
          throw;
        }
        catch
        {
          return;
        }
      }
    }

    /// <summary>
    /// Receives a message from a pipe.
    /// </summary>
    /// 
    /// <returns>
    /// Collection of packed received messages.
    /// </returns>
    public OraclePipeMessageCollection Receive()
    {
      if (_connection == null)
      {
        throw new OraclePipeException("Connection is not set.");
      }
      if (_connection.State != ConnectionState.Open)
      {
        throw new OraclePipeException("Connection is not opened.");
      }
      // Stays null if ReceiveMessage throws a swallowed exception, so callers get null rather than
      // an error.
      OraclePipeMessageCollection messages = null;
      lock (this)
      {
        try
        {
          // Null here means the receive timed out, because ReceiveMessage returns null for status
          // 1.
          messages = ReceiveMessage();
          return messages;
        }
        catch (OracleException)
        {
          throw;
        }
        catch (OraclePipeException)
        {
          throw;
        }
        catch
        {
          return messages;
        }
      }
    }

    private void SendMessage()
    {
      try
      {
        string text;
        OracleParameter tmpParam;

        // The function's status code comes back through the :return output parameter bound below.
        text = "BEGIN " +
                 ":return := DBMS_PIPE.SEND_MESSAGE(:pipename, :timeout, :maxpipesize); " +
               "END;";
        _command.CommandType = CommandType.Text;
        _command.CommandText = text;
        _command.Parameters.Clear();

        tmpParam = _command.Parameters.Add("pipename", OracleDbType.VarChar);
        tmpParam.Direction = ParameterDirection.Input;
        tmpParam.Value = _pipeName;
        tmpParam = _command.Parameters.Add("timeout", OracleDbType.Integer);
        tmpParam.Direction = ParameterDirection.Input;
        tmpParam.Value = _sendTimeout;
        tmpParam = _command.Parameters.Add("maxpipesize", OracleDbType.Integer);
        tmpParam.Direction = ParameterDirection.Input;
        tmpParam.Value = _maxPipeSize;
        tmpParam = _command.Parameters.Add("return", OracleDbType.Integer);
        tmpParam.Direction = ParameterDirection.Output;

        _command.ExecuteNonQuery();

        tmpParam = _command.Parameters["return"];
        // Status 0 returns normally, 1 is reported as a timeout and 3 as an interrupt, and every
        // other code is reported as insufficient privileges.
        switch ((int)tmpParam.Value)
        {
          case 0:
            {
              return;
            }
          case 1:
            {
              throw new OraclePipeException("Timeout.");
            }
          case 3:
            {
              throw new OraclePipeException("An interrupt occurred.");
            }
          default:
            {
              throw new OraclePipeException("Insufficient privileges.");
            }
        }
      }
      catch (OracleException)
      {
        throw;
      }
      catch (OraclePipeException)
      {
        throw;
      }
      catch (Exception)
      {
      }
      // Other exceptions end up here, so Send reports success even when this step failed with
      // them.
      return;
    }

    /// <summary>
    /// Packs the messages in collection order into the same buffer. A null collection packs
    /// nothing. A non-Oracle, non-pipe failure on one item skips it and packing continues with the
    /// next item.
    /// </summary>
    private void PackMessages(OraclePipeMessageCollection e)
    {
      if (e == null)
      {
        return;
      }

      foreach (OraclePipeMessage message in e)
      {
        try
        {
          PackMessage(message);
        }
        catch (OracleException)
        {
          throw;
        }
        catch (OraclePipeException)
        {
          throw;
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Picks the pack procedure from the message type: NChar, Number, Date and VarChar use
    /// PACK_MESSAGE, Raw uses PACK_MESSAGE_RAW, and RowId uses PACK_MESSAGE_ROWID. Any other type
    /// returns without packing anything.
    /// </summary>
    private void PackMessage(OraclePipeMessage e)
    {
      if (e == null)
      {
        return;
      }

      try
      {
        string text;
        OracleParameter tmpParam;

        StringBuilder page = new StringBuilder();
        page.Append("BEGIN ");
        
        switch(e.Type)
        {
          case OracleDbType.NChar:
          case OracleDbType.Number:
          case OracleDbType.Date:
          case OracleDbType.VarChar:
            {
              page.Append("DBMS_PIPE.PACK_MESSAGE(:item);");
              break;
            }
          case OracleDbType.Raw:
            page.Append("DBMS_PIPE.PACK_MESSAGE_RAW(:item);");
              break;
          case OracleDbType.RowId:
            page.Append("DBMS_PIPE.PACK_MESSAGE_ROWID(:item);");
              break;
          default:
              return;
        }
        page.Append("END;");
        
        text = page.ToString();
        _command.CommandText = text;
        _command.Parameters.Clear();

        // The parameter is bound with the message's own type, so the server receives the item as
        // that type.
        tmpParam = _command.Parameters.Add("item", e.Type);
        tmpParam.Direction = ParameterDirection.Input;
        tmpParam.Value = e.Value;

        _command.ExecuteNonQuery();
      }
      catch (OracleException)
      {
        throw;
      }
      catch (OraclePipeException)
      {
        throw;
      }
      catch (Exception)
      {
      }
      return;
    }

    private OraclePipeMessageCollection ReceiveMessage()
    {
      OraclePipeMessageCollection collection = null;
      try
      {
        string text;
        OracleParameter tmpParam;

        // RECEIVE_MESSAGE fills the session buffer, which UnpackMessages then reads item by item.
        text = "BEGIN " +
                 ":return := DBMS_PIPE.RECEIVE_MESSAGE(:pipename, :timeout); " +
               "END;";
        _command.CommandType = CommandType.Text;
        _command.CommandText = text;
        _command.Parameters.Clear();

        tmpParam = _command.Parameters.Add("pipename", OracleDbType.VarChar);
        tmpParam.Direction = ParameterDirection.Input;
        tmpParam.Value = _pipeName;
        tmpParam = _command.Parameters.Add("timeout", OracleDbType.Integer);
        tmpParam.Direction = ParameterDirection.Input;
        tmpParam.Value = _receiveTimeout;
        tmpParam = _command.Parameters.Add("return", OracleDbType.Integer);
        tmpParam.Direction = ParameterDirection.Output;

        _command.ExecuteNonQuery();

        tmpParam = _command.Parameters["return"];
        // Unlike sending, a timeout (status 1) returns null instead of throwing. Status 2 means
        // the record is larger than the buffer.
        switch ((int)tmpParam.Value)
        {
          case 0:
            {
              collection = UnpackMessages();
              break;
            }
          case 1:
            {
              return null;
            }
          case 2:
            {
              throw new OraclePipeException("Record in the pipe is too large for the buffer.");
            }
          case 3:
            {
              throw new OraclePipeException("An interrupt occurred.");
            }
          default:
            {
              throw new OraclePipeException("Insufficient privileges.");
            }
        }
      }
      catch (OracleException)
      {
        throw;
      }
      catch (OraclePipeException)
      {
        throw;
      }
      catch
      {
      }
      // Null when an exception was swallowed before a collection was built.
      return collection;
    }
    /// <summary>
    /// Reads the received buffer one item at a time. It asks for the next item's type code, maps
    /// that code to an unpack procedure and an output type, then runs the block and wraps the
    /// output value in a message. For example, code 9 runs UNPACK_MESSAGE with a VarChar output
    /// parameter. An unmapped code stops the loop and returns the items collected so far.
    /// </summary>
    private OraclePipeMessageCollection UnpackMessages()
    {
      OraclePipeMessageCollection collection = new OraclePipeMessageCollection();
      try
      {
        int type;
        // A code of 0 ends the loop. GeOracleDatabaseItemType also returns 0 when it swallows an
        // error, which ends unpacking early.
        while((type = GeOracleDatabaseItemType()) != 0)
        {
          StringBuilder builder = new StringBuilder();
          string text = String.Empty;
          OracleDbType dataType = OracleDbType.VarChar;

          switch(type)
          {
            case 6:
            {
              text = "DBMS_PIPE.UNPACK_MESSAGE(:item);";
              dataType = OracleDbType.Number;
              break;
            }
            case 9:
            {
              text = "DBMS_PIPE.UNPACK_MESSAGE(:item);";
              dataType = OracleDbType.VarChar;
              break;
            }
            case 11:
            {
              text = "DBMS_PIPE.UNPACK_MESSAGE_ROWID(:item);";
              dataType = OracleDbType.RowId;
              break;
            }
            case 12:
            {
              text = "DBMS_PIPE.UNPACK_MESSAGE(:item);";
              dataType = OracleDbType.Date;
              break;
            }
            case 23:
            {
              text = "DBMS_PIPE.UNPACK_MESSAGE_RAW(:item);";
              dataType = OracleDbType.Raw;
              break;
            }
            default:
            {
              return collection;
            }
          }
          builder.Length = 0;
          builder.Append("BEGIN ").Append(text).Append("END;");

          _command.CommandType = CommandType.Text;
          _command.CommandText = builder.ToString();
          _command.Parameters.Clear();

          OracleParameter tmpParam;

          tmpParam = _command.Parameters.Add("item", dataType);
          // The output parameter's type decides how the driver returns the unpacked value, and
          // that type is passed on to OraclePipeMessage.
          tmpParam.Direction = ParameterDirection.Output;

          _command.ExecuteNonQuery();

          // If building the message fails, for example because OraclePipeMessage rejects the
          // value, that item is dropped and the loop goes on to the next one.
          try
          {
            tmpParam = _command.Parameters["item"];
            OraclePipeMessage message = new OraclePipeMessage(tmpParam.Value, dataType);
            collection.Add(message);
          }
          catch
          {
          }
        }
      }
      catch (OracleException)
      {
        throw;
      }
      catch (OraclePipeException)
      {
        throw;
      }
      catch
      {
      }
      return collection;
    }
    /// <summary>
    /// Runs NEXT_ITEM_TYPE and returns its integer result. Any failure other than an Oracle or pipe
    /// error returns 0, which UnpackMessages treats as the end of the buffer.
    /// </summary>
    private int GeOracleDatabaseItemType()
    {
      try
      {
        string text;
        OracleParameter tmpParam;

        text = "BEGIN " +
                 ":return := DBMS_PIPE.NEXT_ITEM_TYPE; " +
               "END;";
        _command.CommandType = CommandType.Text;
        _command.CommandText = text;
        _command.Parameters.Clear();

        tmpParam = _command.Parameters.Add("return", OracleDbType.Integer);
        tmpParam.Direction = ParameterDirection.Output;

        _command.ExecuteNonQuery();

        tmpParam = _command.Parameters["return"];
        return (int)tmpParam.Value;
      }
      catch (OracleException)
      {
        throw;
      }
      catch (OraclePipeException)
      {
        throw;
      }
      catch
      {
        return 0;
      }
    }
}
}
