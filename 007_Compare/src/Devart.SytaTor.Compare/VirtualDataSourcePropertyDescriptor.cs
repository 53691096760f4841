using System;
using System.ComponentModel;

namespace Devart.SytaTor.Compare
{
  public class VirtualDataSourcePropertyDescriptor : PropertyDescriptor
  {
    private readonly Type propertyType;
    private readonly Func<DataComparisonRecord, object> getValue;
    private readonly Action<DataComparisonRecord, object> setValue;

    public VirtualDataSourcePropertyDescriptor(string name, Type propertyType, string originalColumnDataTypeName, Func<DataComparisonRecord, object> getValue, Action<DataComparisonRecord, object> setValue)
      : base(name, null)
    {
      this.propertyType = propertyType;
      this.getValue = getValue;
      this.setValue = setValue;
      OriginalColumnDataTypeName = originalColumnDataTypeName;
    }

    public string OriginalColumnDataTypeName { get; private set; }

    public override Type ComponentType
    {
      get { return typeof(DataComparisonRecord); }
    }

    public override bool IsReadOnly
    {
      get { return setValue == null; }
    }

    public override Type PropertyType
    {
      get { return propertyType; }
    }

    public override bool CanResetValue(object component)
    {
      return false;
    }

    public override object GetValue(object component)
    {
      return getValue((DataComparisonRecord)component);
    }

    public override void ResetValue(object component)
    {
    }

    public override void SetValue(object component, object value)
    {
      if (setValue != null)
        setValue((DataComparisonRecord)component, value);
    }

    public override bool ShouldSerializeValue(object component)
    {
      return false;
    }
  }
}
