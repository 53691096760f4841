/*
 * Holds one typed item of a DBMS_PIPE message and normalizes its value in the constructor
 * according to the declared OracleDbType. Only VarChar, Number, Date, Raw and RowId are accepted;
 * any other type throws whether or not the value is null. A null value is stored as null.
 * OraclePipe reads Type to choose the pack procedure and Value to bind the parameter.
 */
using System;

using Devart.Data.Oracle;

namespace Devart.SytaTor.Oracle
{
  /// <summary>
  /// Class representing an Oracle pipe message. 
  /// </summary>
  public class OraclePipeMessage
  {
    private readonly OracleDbType _type;
    private readonly object _value;

    /// <summary>
    /// Creates a new instance of the OraclePipeMessage class.
    /// </summary>
    /// <param name="value">Value of sended/received pipe message.</param>
    /// <param name="type">Type of sended/received pipe message.</param>
    public OraclePipeMessage(object value, OracleDbType type)
    {
      if (value != null)
      {
        switch (type)
        {
          case OracleDbType.Number:
            {
              // Any IConvertible value is converted, so 5 becomes 5m and a numeric string is
              // parsed with the current culture. Other objects throw InvalidCastException.
              this._value = Convert.ToDecimal(value);
              break;
            }
          case OracleDbType.Date:
            {
              if (value is OracleDate)
              {
                this._value = (OracleDate)value;
              }
              else
              {
                // A value that is neither OracleDate nor DateTime fails this cast with
                // InvalidCastException.
                this._value = (DateTime)value;
              }
              break;
            }
          case OracleDbType.Raw:
            {
              if (value is OracleBinary)
              {
                this._value = (OracleBinary)value;
              }
              else
              {
                this._value = (byte[])value;
              }
              break;
            }
          case OracleDbType.RowId:
            {
              if (value is OracleString)
              {
                // An OracleString is unwrapped to a plain string, while OracleDate and
                // OracleBinary values are kept as provider types.
                this._value = ((OracleString)value).Value;
              }
              else
              {
                this._value = (string)value;
              }
              break;
            }
          case OracleDbType.VarChar:
            {
              // A non-string value does not throw here: 42 passed as VarChar is stored as an empty
              // string.
              this._value = value is string ? (string)value : (string.Empty);
              break;
            }
          default:
            {
              // An unsupported type is reported with ArgumentNullException, whose first argument
              // here is the text shown.
              throw new ArgumentNullException("Type must be one of (VARCHAR2, NUMBER, DATE, RAW, ROWID)");
            }
        }
      }
      else
      {
        switch (type)
        {
          case OracleDbType.Date:
          case OracleDbType.Number:
          case OracleDbType.Raw:
          case OracleDbType.RowId:
          case OracleDbType.VarChar:
            {
              break;
            }
          default:
            {
              throw new ArgumentNullException("Type must be one of (VARCHAR2, NUMBER, DATE, RAW, ROWID)");
            }
        }
      }
      this._type = type;
    }

    /// <summary>
    /// User-specified type name.
    /// </summary>
    public OracleDbType Type
    {
      get { return _type; }
    }

    /// <summary>
    /// Value of the specified type and size.
    ///</summary>
    public object Value
    {
      get { return _value; }
    }

    /// <summary>
    /// Returns a string of formatted "pipe message".
    /// </summary>
    /// <returns>The string.</returns>
    public override string ToString()
    {
      if (this._value == null)
      {
        return string.Empty;
      }
      return this._value.ToString();
    }
  }
}
