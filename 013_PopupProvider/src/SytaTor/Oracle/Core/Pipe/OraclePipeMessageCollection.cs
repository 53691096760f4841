/*
 * Typed wrapper over CollectionBase that holds OraclePipeMessage items, the unit OraclePipe sends
 * and returns. The typed members delegate to the inner List. The OnInsert, OnSet, OnRemove and
 * OnValidate hooks reject any object that is not an OraclePipeMessage, including null, with
 * ArgumentException.
 */
using System;
using System.Collections;
using System.Text;

namespace Devart.SytaTor.Oracle
{
  /// <summary>
  /// Collection of Oracle pipe messages.
  /// </summary>
  public class OraclePipeMessageCollection : CollectionBase
  {
    /// <summary>
    /// Creates a new instance of the OraclePipeMessageCollection class.
    /// </summary>
    public OraclePipeMessageCollection()
    {
    }

    /// <summary>
    /// Returns the messages, one per line.
    /// </summary>
    /// <returns>The string.</returns>
    public override string ToString()
    {
      StringBuilder builder = new StringBuilder();
      foreach (OraclePipeMessage message in this)
      {
        if (message != null)
        {
          // Each message is followed by a newline, including the last. For example, messages 5 and
          // "abc" give "5", NewLine, "abc", NewLine, and a message with a null value adds an empty
          // line.
          builder.Append(message.ToString()).Append(Environment.NewLine);
        }
      }
      return builder.ToString();
    }

    public OraclePipeMessage this[int index]
    {
      get { return (OraclePipeMessage)List[index]; }
      set { List[index] = value; }
    }

    public int Add(OraclePipeMessage value)
    {
      // Returns the zero-based index of the new item; OnValidate runs first and can reject it.
      return List.Add(value);
    }

    public int IndexOf(OraclePipeMessage value)
    {
      return List.IndexOf(value);
    }

    public void Insert(int index, OraclePipeMessage value)
    {
      List.Insert(index, value);
    }

    public void Remove(OraclePipeMessage value)
    {
      List.Remove(value);
    }

    public bool Contains(OraclePipeMessage value)
    {
      return List.Contains(value);
    }

    /// <summary>
    /// The check runs before the item is stored, so a rejected Add or Insert leaves the list
    /// unchanged.
    /// </summary>
    protected override void OnInsert(int index, object value)
    {
      if (!(value is OraclePipeMessage))
      {
        throw new ArgumentException("value must be of type OraclePipeMessage.", "value");
      }
    }

    protected override void OnRemove(int index, object value)
    {
      if (!(value is OraclePipeMessage))
      {
        throw new ArgumentException("value must be of type OraclePipeMessage.", "value");
      }
    }

    protected override void OnSet(int index, object oldValue, object newValue)
    {
      if (!(newValue is OraclePipeMessage))
      {
        throw new ArgumentException("newValue must be of type OraclePipeMessage.", "newValue");
      }
    }

    protected override void OnValidate(object value)
    {
      if (!(value is OraclePipeMessage))
      {
        throw new ArgumentException("value must be of type OraclePipeMessage.");
      }
    }
  }
}
