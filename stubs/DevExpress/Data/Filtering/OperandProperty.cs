// Stand-in for DevExpress.Data.Filtering.OperandProperty (DevExpress is not served): a column named in a criterion.
using System;

namespace DevExpress.Data.Filtering
{
  public class OperandProperty : CriteriaOperator
  {
    public OperandProperty(string propertyName)
    {
      PropertyName = propertyName;
    }

    public string PropertyName { get; private set; }

    internal override object Evaluate(Func<string, object> getValue)
    {
      return getValue(PropertyName);
    }

    public override string ToString()
    {
      return "[" + PropertyName + "]";
    }
  }
}
