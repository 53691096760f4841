using System.Collections.Generic;

namespace Devart.SytaTor.Compare
{
  public class DmlColumnInfo
  {
    public DmlColumnInfo(string name)
    {
      Name = name;
    }

    public string Name { get; private set; }

    public bool IsNumeric { get; set; }

    public IDictionary<string, object> ExtendedProperties { get; } = new Dictionary<string, object>();
  }
}
