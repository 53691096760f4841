/*
 * Carries a server informational message to InfoMessage handlers: the message text, its error
 * collection and its source. Instances are created only within this assembly.
 */
using System;

namespace Devart.Data.SqlServer
{
  /// <include file='SqlInfoMessageEventArgs.xml' path='SqlInfoMessageEventArgs/Class/*'/>
  public class SqlInfoMessageEventArgs : EventArgs
  {
    #region Private Fields

    private string message;
    private SqlErrorCollection errors;
    private string source;

    #endregion

    #region Constructor

    internal SqlInfoMessageEventArgs(string message, SqlErrorCollection errors, string source)
    {
      this.message = message;
      this.errors = errors;
      this.source = source;
    }

    #endregion

    #region Properties

    /// <include file='SqlInfoMessageEventArgs.xml' path='SqlInfoMessageEventArgs/Message/*'/>
    public string Message
    {
      get { return message; }
      // Message is the only settable property; Errors and Source are fixed when the instance is
      // constructed.
      set { message = value; }
    }

    /// <include file='SqlInfoMessageEventArgs.xml' path='SqlInfoMessageEventArgs/Errors/*'/>
    public SqlErrorCollection Errors
    {
      get { return errors; }
    }

    /// <include file='SqlInfoMessageEventArgs.xml' path='SqlInfoMessageEventArgs/Source/*'/>
    public string Source
    {
      get { return source; }
    }

    #endregion
  }
}
