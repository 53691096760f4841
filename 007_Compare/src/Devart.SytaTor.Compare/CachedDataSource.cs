using System;
using System.Collections.Generic;
using Devart.SytaTor.Compare.Cache;

namespace Devart.SytaTor.Compare
{
  public abstract class CachedDataSource : VirtualDataSource
  {
    protected CachedDataSource(DataComparisonObject comparisonObject, IEnumerable<DataComparisonRecord> records)
      : base(comparisonObject, records, false)
    {
    }

    public ISyncRecordsStorage RecordsSelection
    {
      get { return this; }
    }

    protected override VirtualDataSourcePropertyDescriptor CreateProperty(string name, Type propertyType, string originalColumnDataTypeName, Func<DataComparisonRecord, object> getValue, Action<DataComparisonRecord, object> setValue)
    {
      return new CachedPropertyDescriptor(name, propertyType, originalColumnDataTypeName, getValue, setValue);
    }
  }
}
