namespace Devart.SytaTor.SqlComplete.Core.Features.Common.Options
{
  using System.Collections.Generic;
  using Devart.SytaTor.SqlComplete.Core.Features.Common.Generators;

  public class SqlCompleteOptionGroup
  {
    private readonly Dictionary<string, object> values = new Dictionary<string, object>();

    public SqlCompleteOptionGroup()
    {
      SetValue("TextCase_Variable", TextCase.Default);
    }

    public bool QuoteIdentifiers { get; set; }

    public object GetValue(string name)
    {
      object value;
      return values.TryGetValue(name, out value) ? value : null;
    }

    public void SetValue(string name, object value)
    {
      values[name] = value;
    }
  }
}
