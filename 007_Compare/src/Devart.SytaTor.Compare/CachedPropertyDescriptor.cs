using System;

namespace Devart.SytaTor.Compare
{
  public class CachedPropertyDescriptor : VirtualDataSourcePropertyDescriptor
  {
    public CachedPropertyDescriptor(string name, Type propertyType, string originalColumnDataTypeName, Func<DataComparisonRecord, object> getValue)
      : base(name, propertyType, originalColumnDataTypeName, getValue, null)
    {
    }
  }
}
