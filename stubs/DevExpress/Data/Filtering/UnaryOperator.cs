// Stand-in for DevExpress.Data.Filtering.UnaryOperator (DevExpress is not served): a negated criterion.
using System;

namespace DevExpress.Data.Filtering
{
  public enum UnaryOperatorType
  {
    Not
  }

  public class UnaryOperator : CriteriaOperator
  {
    public UnaryOperator(UnaryOperatorType operatorType, CriteriaOperator operand)
    {
      OperatorType = operatorType;
      Operand = operand;
    }

    public UnaryOperatorType OperatorType { get; private set; }

    public CriteriaOperator Operand { get; private set; }

    internal override object Evaluate(Func<string, object> getValue)
    {
      return !Operand.Fit(getValue);
    }

    public override string ToString()
    {
      return "Not " + Operand;
    }
  }
}
