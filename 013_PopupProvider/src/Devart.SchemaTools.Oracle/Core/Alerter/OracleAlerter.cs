using System;

using Devart.Data.Oracle;
using System.Data;
using OracleAlerts;

namespace Devart.SytaTor.Oracle
{
  /// <summary>
  /// Class representing an Oracle DBMS_ALERT application.
  /// </summary>
  /// <remarks>
  /// <para>
  ///   The DBMS_ALERT package supports asynchronous notification of database events.
  ///   It provides a set of procedures to register interest in specific alerts, send a 
  ///   signal notifying other users of an alert, poll for alerts that have occurred, and 
  ///   wait for alerts that have been registered for. 
  /// </para>
  /// <para>
  ///   If you want to use DBMS_ALERT package, you should call the WaitAlert() method or 
  ///   Signal() method.
  /// </para>
  /// </remarks>
  public class OracleAlerter : IDisposable
  {
    private OracleConnection _connection;
    private string _alertName = string.Empty;
    private bool _isActive;
    private int _timeout;
    private int _interval;
    private bool _isRegistered;
    private OracleUtils _oracleUtils;
    private OracleCommand _command;
    private IDataConnectionSupport _connectionSupport;

    /// <summary>
    /// Creates a new instance of the OracleAlerter class.
    /// </summary>
    public OracleAlerter()
    {
    }

    /// <summary>
    /// Frees all used resources.
    /// </summary>
    public void Dispose()
    {
      UnregisterAlert();
    }

    /// <summary>
    /// Gets or sets a connection support.
    /// </summary>
    public IDataConnectionSupport ConnectionSupport
    {
      get
      {
        return _connectionSupport;
      }
      set 
      {
        if (_connectionSupport != value)
        {
          _connectionSupport = value;
          _command = null;
        }
      }
    }

    /// <summary>
    /// Gets or sets the OracleConnection object which will be used by this OracleAlerter object.
    /// </summary>
    public OracleConnection Connection
    {
      get { return _connection; }
      set
      {
        if (value == _connection)
        {
          return;
        }
        Flush();
        _connection = value;
      }
    }

    /// <summary>
    /// Gets information about waiting for alert or its signaling.
    /// </summary>
    public bool Active
    {
      get { return _isActive; }
    }

    /// <summary>
    /// Gets or sets the name of alert. 
    /// Alert names beginning with 'ORA$' are reserved for use for products provided by Oracle.
    /// </summary>
    public string AlertName
    {
      get { return _alertName; }
      set
      {
        if (value == null
          || this._alertName.Equals(value))
        {
          return;
        }
        if (_isActive)
        {
          throw new ArgumentException("Now you can not change alert name. You should wait until waiting process is finished.");
        }
        if (value.StartsWith("ORA$"))
        {
          throw new ArgumentException("Alert names beginning with 'ORA$' are reserved for use for products provided by Oracle.");
        }
        Flush();
        _alertName = value;
      }
    }

    /// <summary>
    /// Gets or sets the amount of time to wait for an alert.
    /// </summary>
    /// 
    /// <value>
    /// Timeout value must be in the interval 0..86400000.
    /// </value>
    public int Timeout
    {
      get { return _timeout; }
      set
      {
        const int ONE_DAY_TIMEOUT = 24 * 3600 * 1000;
        if (value < 0 || value > ONE_DAY_TIMEOUT)
        {
          return;
        }
        _timeout = value;
      }
    }

    /// <summary>
    /// Gets or sets the mean time interval to wait for an alert.
    /// </summary>
    public int Interval
    {
      get { return _interval; }
      set
      {
        _interval = value;
      }
    }

    /// <summary>
    /// Gets an OracleUtils object that is used for operation with Oracle DBMS_ALERT package.
    /// </summary>
    private OracleUtils OracleUtil
    {
      get
      {
        if (_oracleUtils == null)
        {
          _oracleUtils = new OracleUtils();
        }
        return _oracleUtils;
      }
    }

    private OracleCommand OracleCommand
    {
      get
      {
        if (_command == null)
        {
          _command = (OracleCommand)ConnectionSupport.CreateCommand(null);
        }
        return _command;
      }
    }

    /// <summary>
    /// Signals a alert specified by <see cref="OracleAlerter"/>.<see cref="OracleAlerter.AlertName"/> property, 
    /// causing any session waiting for the alert <see cref="OracleAlerter"/>.<see cref="OracleAlerter.WaitAlert"/> to wake up.
    /// </summary>
    /// 
    /// <param name="alertMessage">Message to pass to <see cref="OracleAlerter"/>.<see cref="OracleAlerter.WaitAlert"/>.<br></br>
    /// This message is associated with (stored with) this signaling of the alert, and returned to the next session to 
    /// execute the <see cref="OracleAlerter"/>.<see cref="OracleAlerter.WaitAlert"/> method.
    /// </param>
    public void Signal(string alertMessage)
    {
      int index = 0;
      int next = 0;
      // split AlertName
      do
      {
        next = _alertName.IndexOf(",", index, _alertName.Length - index);
        string alertName;
        if (next > -1)
        {
          alertName = _alertName.Substring(index, next-index);
        }
        else
        {
          alertName = _alertName.Substring(index, _alertName.Length-index);
        }
        alertName = alertName.Trim();
        if (!alertName.Equals(string.Empty))
        {
          lock (this.OracleCommand)
          {
            // Connection may change
            OracleCommand.Connection = _connection;

            OracleUtil.SignalAlert(OracleCommand, alertName, alertMessage);
          }
        }
        index = next + 1;
      }
      while (next > -1);
    }

    /// <summary>
    /// Waits for a signal that the alert has occurred within the period of time <see cref="OracleAlerter"/>.<see cref="OracleAlerter.Timeout"/> property, and 
    /// is there if its invocation is on the timeout list for that period of time.<br></br>
    /// Specify the alert by <see cref="OracleAlerter"/>.<see cref="OracleAlerter.AlertName"/> property, and <see cref="OracleAlerter"/>.<see cref="OracleAlerter.Timeout"/> specifies how long to wait for a signal.<br></br>
    /// If a signal arrives within the time limit, the return parameter will contain the message passed from <see cref="OracleAlerter"/>.<see cref="OracleAlerter.Signal"/>.
    /// </summary>
    /// 
    /// <returns>
    /// Alert data.
    /// </returns>
    public OracleAlert WaitAlert()
    {
      this._isActive = true;
      try
      {
        this.OracleCommand.Connection = _connection;
        OracleUtil.RegisterAlert(OracleCommand, this._alertName);
        _isRegistered = true;
        return OracleUtil.WaitAlert(OracleCommand, this._timeout);
      }
      catch (Exception)
      {
        throw;
      }
      finally
      {
        this._isActive = false;
      }
    }

    private void UnregisterAlert()
    {
      try
      {
        if (_isRegistered)
        {
          if (_connection.State == ConnectionState.Open)
          {
            this.OracleCommand.Connection = _connection;
            OracleUtil.RemoveAlert(OracleCommand, false, _alertName);
          }
          _isRegistered = false;
        }
      }
      catch
      {
      }
    }

    private void Flush()
    {
      UnregisterAlert();
    }
  }
}
