using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.Compare
{
  public class FiltersCollection : List<string>
  {
    public FiltersCollection(IEnumerable<string> objectTypes)
      : base(objectTypes)
    {
    }

    public string Filter
    {
      get { return Count == 0 ? "[ObjectType] = ''" : string.Join(" Or ", this.Select(t => "[ObjectType] = '" + t.Replace("'", "''") + "'")); }
    }

    public bool Contains(SchemaComparisonObject comparisonObject)
    {
      return Contains(comparisonObject.ObjectType);
    }
  }
}
