using System;
using System.Collections.Generic;

namespace Devart.SytaTor
{
  public class DbObjectType : IComparable<DbObjectType>, IComparable
  {
    private static readonly List<DbObjectType> named = new List<DbObjectType>();

    public static readonly DbObjectType Server = new DbObjectType(1L, "Server");
    public static readonly DbObjectType Database = new DbObjectType(1L << 1, "Database");
    public static readonly DbObjectType Table = new DbObjectType(1L << 2, "Table");
    public static readonly DbObjectType View = new DbObjectType(1L << 3, "View");
    public static readonly DbObjectType Column = new DbObjectType(1L << 4, "Column");
    public static readonly DbObjectType DataType = new DbObjectType(1L << 5, "DataType");
    public static readonly DbObjectType User = new DbObjectType(1L << 6, "User");
    public static readonly DbObjectType Schema = new DbObjectType(1L << 7, "Schema");
    public static readonly DbObjectType MaterializedView = new DbObjectType(1L << 8, "MaterializedView");
    public static readonly DbObjectType Trigger = new DbObjectType(1L << 9, "Trigger");
    public static readonly DbObjectType Index = new DbObjectType(1L << 10, "Index");
    public static readonly DbObjectType UniqueKey = new DbObjectType(1L << 11, "UniqueKey");
    public static readonly DbObjectType Permission = new DbObjectType(1L << 12, "Permission");
    public static readonly DbObjectType ServerRole = new DbObjectType(1L << 13, "ServerRole");
    public static readonly DbObjectType DatabaseRole = new DbObjectType(1L << 14, "DatabaseRole");
    public static readonly DbObjectType Parameter = new DbObjectType(1L << 15, "Parameter");
    public static readonly DbObjectType Type = DataType;
    public static readonly DbObjectType TableSourceMembers = Column | Index | UniqueKey | Trigger;
    public static readonly DbObjectType TableSource = Table | View;
    public static readonly DbObjectType DatabaseLevelObjects = Table | View;

    private readonly long value;
    private readonly string name;

    private DbObjectType(long value, string name)
    {
      this.value = value;
      this.name = name;
      if (name != null)
        named.Add(this);
    }

    public bool Contains(DbObjectType type)
    {
      return type != null && (value & type.value) == type.value;
    }

    public static DbObjectType operator |(DbObjectType left, DbObjectType right)
    {
      return new DbObjectType(left.value | right.value, null);
    }

    public static bool operator ==(DbObjectType left, DbObjectType right)
    {
      if (ReferenceEquals(left, right))
        return true;
      if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
        return false;
      return left.value == right.value;
    }

    public static bool operator !=(DbObjectType left, DbObjectType right)
    {
      return !(left == right);
    }

    public override bool Equals(object obj)
    {
      return this == obj as DbObjectType;
    }

    public override int GetHashCode()
    {
      return value.GetHashCode();
    }

    public int CompareTo(DbObjectType other)
    {
      return ReferenceEquals(other, null) ? 1 : value.CompareTo(other.value);
    }

    public int CompareTo(object obj)
    {
      return CompareTo(obj as DbObjectType);
    }

    public override string ToString()
    {
      if (name != null)
        return name;
      List<string> parts = named.FindAll(t => (value & t.value) == t.value).ConvertAll(t => t.name);
      return string.Join(", ", parts);
    }
  }
}
