// Stand-in for DevExpress.Data.Filtering.GroupOperator (DevExpress is not served): criteria joined by And or Or.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Data.Filtering
{
  public enum GroupOperatorType
  {
    And,
    Or
  }

  public class GroupOperator : CriteriaOperator
  {
    public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands)
    {
      OperatorType = type;
      Operands = new List<CriteriaOperator>(operands.Where(o => o != null));
    }

    public GroupOperatorType OperatorType { get; private set; }

    public List<CriteriaOperator> Operands { get; private set; }

    internal override object Evaluate(Func<string, object> getValue)
    {
      if (OperatorType == GroupOperatorType.And)
        return Operands.All(o => o.Fit(getValue));
      return Operands.Any(o => o.Fit(getValue));
    }

    public override string ToString()
    {
      string separator = OperatorType == GroupOperatorType.And ? " And " : " Or ";
      return "(" + string.Join(separator, Operands.Select(o => o.ToString())) + ")";
    }
  }
}
