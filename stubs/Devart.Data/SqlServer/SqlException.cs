// Stand-in for Devart.Data.SqlServer.SqlException and SqlErrorCollection of dotConnect for SQL Server (the maker's):
// the provider's exception made from the framework's SqlClient exception, with its number, errors and severity.
using System;
using System.Collections;
using System.Data.Common;

namespace Devart.Data.SqlServer
{
  public class SqlException : DbException
  {
    public SqlException(string message, int number, byte errorClass, SqlErrorCollection errors, Exception innerException)
      : base(message, innerException)
    {
      Number = number;
      Class = errorClass;
      Errors = errors;
    }

    public int Number { get; private set; }

    public byte Class { get; private set; }

    public SqlErrorCollection Errors { get; private set; }

    public bool IsFatalError
    {
      get { return Class >= 20; }
    }

    public static Exception CreateException(Exception exception)
    {
      System.Data.SqlClient.SqlException native = exception as System.Data.SqlClient.SqlException;
      if (native == null)
        return exception;
      return new SqlException(native.Message, native.Number, native.Class, new SqlErrorCollection(native.Errors), native);
    }
  }

  public class SqlErrorCollection : ICollection
  {
    private readonly ArrayList errors = new ArrayList();

    public SqlErrorCollection(System.Data.SqlClient.SqlErrorCollection errors)
    {
      if (errors != null)
        foreach (System.Data.SqlClient.SqlError error in errors)
          this.errors.Add(error);
    }

    public System.Data.SqlClient.SqlError this[int index]
    {
      get { return (System.Data.SqlClient.SqlError)errors[index]; }
    }

    public int Count
    {
      get { return errors.Count; }
    }

    public object SyncRoot
    {
      get { return errors.SyncRoot; }
    }

    public bool IsSynchronized
    {
      get { return false; }
    }

    public void CopyTo(Array array, int index)
    {
      errors.CopyTo(array, index);
    }

    public IEnumerator GetEnumerator()
    {
      return errors.GetEnumerator();
    }
  }
}
