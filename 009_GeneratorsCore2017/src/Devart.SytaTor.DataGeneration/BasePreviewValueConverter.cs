using System;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration
{
  public abstract class BasePreviewValueConverter : IDgPreviewValueConverter
  {
    public object PrepareValue(string typeName, object value)
    {
      if (value == null || Convert.IsDBNull(value))
        return value;

      return PrepareNotNullValue(typeName != null ? typeName.ToUpperInvariant() : null, value);
    }

    protected virtual object PrepareNotNullValue(string typeName, object value)
    {
      return value;
    }
  }
}
