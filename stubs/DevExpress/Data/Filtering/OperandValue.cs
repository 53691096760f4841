// Stand-in for DevExpress.Data.Filtering.OperandValue (DevExpress is not served): a constant in a criterion.
using System;

namespace DevExpress.Data.Filtering
{
  public class OperandValue : CriteriaOperator
  {
    public OperandValue(object value)
    {
      Value = value;
    }

    public object Value { get; private set; }

    internal override object Evaluate(Func<string, object> getValue)
    {
      return Value;
    }

    public override string ToString()
    {
      return FormatValue(Value);
    }
  }
}
