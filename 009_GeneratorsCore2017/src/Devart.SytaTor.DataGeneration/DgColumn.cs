using Devart.SytaTor.Compare;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.DataGeneration
{
  public class DgColumn
  {
    public DgColumn(DgTable table, IDbColumn column, bool supported, bool? isTimestamp, bool? isComputed, bool? isReadOnly, CollationInfo collation)
    {
      Table = table;
      Name = column.Name;
      DataType = new DgColumnType(column.DataType);
      Nullable = column.Nullable;
      IsAutoIncrement = column.IsAutoIncrement;
      DefaultValue = column.DefaultValue;
      Supported = supported;
      IsTimestamp = isTimestamp ?? false;
      IsComputed = isComputed ?? false;
      IsReadOnly = isReadOnly ?? false;
      Collation = collation;
      Included = true;
    }

    public DgTable Table { get; private set; }

    public string Name { get; private set; }

    public string FullName
    {
      get { return Table != null ? Table.FullName + "." + Name : Name; }
    }

    public DgColumnType DataType { get; private set; }

    public bool Nullable { get; private set; }

    public bool IsAutoIncrement { get; private set; }

    public string DefaultValue { get; private set; }

    public bool Supported { get; private set; }

    public bool IsTimestamp { get; private set; }

    public bool IsComputed { get; private set; }

    public bool IsReadOnly { get; private set; }

    public bool IsUnique { get; internal set; }

    public CollationInfo Collation { get; private set; }

    public bool Included { get; set; }

    public GeneratorInfo GeneratorInfo { get; set; }

    public IGeneratorOptions Options { get; set; }

    public int DefaultSeed
    {
      get
      {
        int seed = 17;
        foreach (char c in FullName)
          seed = unchecked(seed * 31 + c);
        return seed & int.MaxValue;
      }
    }
  }
}
