using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.Compare.Cache;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public class VirtualDataSource : SyncRecordsStorage, IList, ITypedList
  {
    public const string IncludeColumnName = "{5A187EF9-D2FB-4B56-863A-C23A24D086AA}";
    public const string StatusColumnName = "{44BA8083-BA0C-42AA-98AD-7EB9EB0D97F8}";

    private readonly PropertyDescriptorCollection properties;

    public VirtualDataSource(IIocContainer container, DataComparisonObject comparisonObject, ComparisonState state)
      : this(comparisonObject, comparisonObject.ComparisonResult.GetRecords(state), false)
    {
    }

    protected VirtualDataSource(DataComparisonObject comparisonObject, IEnumerable<DataComparisonRecord> records, bool withStatus)
      : base(records)
    {
      ComparisonObject = comparisonObject;
      var list = new List<PropertyDescriptor> { CreateProperty(IncludeColumnName, typeof(bool), string.Empty, r => r.Included, (r, v) => r.Included = (bool)v) };
      if (withStatus)
        list.Add(CreateProperty(StatusColumnName, typeof(ComparisonState), string.Empty, r => r.State, null));
      int keyCount = comparisonObject.KeyColumns.Count;
      IList<string> names = comparisonObject.ColumnNames;
      for (int i = 0; i < names.Count; i++)
      {
        int index = i;
        string typeName = GetTypeName(comparisonObject.Source ?? comparisonObject.Target, names[i]);
        if (i < keyCount)
        {
          list.Add(CreateProperty(names[i], typeof(object), typeName, r => (r.Source ?? r.Target)[index], null));
          continue;
        }
        list.Add(CreateProperty(names[i], typeof(object), typeName, r => r.Source != null ? r.Source[index] : null, null));
        list.Add(CreateProperty(names[i] + " ", typeof(object), GetTypeName(comparisonObject.Target ?? comparisonObject.Source, names[i]), r => r.Target != null ? r.Target[index] : null, null));
      }
      FixedColumnsCount = keyCount + (withStatus ? 2 : 1);
      properties = new PropertyDescriptorCollection(list.ToArray());
    }

    public DataComparisonObject ComparisonObject { get; private set; }

    protected virtual VirtualDataSourcePropertyDescriptor CreateProperty(string name, Type propertyType, string originalColumnDataTypeName, Func<DataComparisonRecord, object> getValue, Action<DataComparisonRecord, object> setValue)
    {
      return new VirtualDataSourcePropertyDescriptor(name, propertyType, originalColumnDataTypeName, getValue, setValue);
    }

    public int FixedColumnsCount { get; private set; }

    private static string GetTypeName(DbTable table, string columnName)
    {
      DbColumn column = table != null ? table.Columns.Cast<DbColumn>().FirstOrDefault(c => c.Name == columnName) : null;
      return column != null && column.DataType != null ? column.DataType.ToString() : string.Empty;
    }

    public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
    {
      return properties;
    }

    public string GetListName(PropertyDescriptor[] listAccessors)
    {
      return ComparisonObject.Name;
    }

    public object this[int index]
    {
      get { return records[index]; }
      set { throw new NotSupportedException(); }
    }

    public int Count
    {
      get { return records.Count; }
    }

    public bool IsReadOnly
    {
      get { return true; }
    }

    public bool IsFixedSize
    {
      get { return true; }
    }

    public object SyncRoot
    {
      get { return this; }
    }

    public bool IsSynchronized
    {
      get { return false; }
    }

    public int Add(object value)
    {
      throw new NotSupportedException();
    }

    public void Clear()
    {
      throw new NotSupportedException();
    }

    public bool Contains(object value)
    {
      return records.Contains(value as DataComparisonRecord);
    }

    public int IndexOf(object value)
    {
      return records.IndexOf(value as DataComparisonRecord);
    }

    public void Insert(int index, object value)
    {
      throw new NotSupportedException();
    }

    public void Remove(object value)
    {
      throw new NotSupportedException();
    }

    public void RemoveAt(int index)
    {
      throw new NotSupportedException();
    }

    public void CopyTo(Array array, int index)
    {
      ((ICollection)records).CopyTo(array, index);
    }

    public IEnumerator GetEnumerator()
    {
      return records.GetEnumerator();
    }
  }
}
