// Stand-in for DevExpress.Data.Filtering.BinaryOperator (DevExpress is not served): a comparison of a column with a value (=, <>, <, >, Like with % and _ wildcards and [x] escapes).
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace DevExpress.Data.Filtering
{
  public enum BinaryOperatorType
  {
    Equal,
    NotEqual,
    Greater,
    Less,
    LessOrEqual,
    GreaterOrEqual,
    Like
  }

  public class BinaryOperator : CriteriaOperator
  {
    private Regex likeRegex;
    private string likePattern;

    public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type)
    {
      LeftOperand = leftOperand;
      RightOperand = rightOperand;
      OperatorType = type;
    }

    public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
      : this(new OperandProperty(propertyName), new OperandValue(value), type)
    {
    }

    public CriteriaOperator LeftOperand { get; private set; }

    public CriteriaOperator RightOperand { get; private set; }

    public BinaryOperatorType OperatorType { get; private set; }

    internal override object Evaluate(Func<string, object> getValue)
    {
      object left = LeftOperand.Evaluate(getValue);
      object right = RightOperand.Evaluate(getValue);
      if (left is DBNull)
        left = null;
      if (OperatorType == BinaryOperatorType.Like)
        return left != null && right != null && GetLikeRegex(Convert.ToString(right, CultureInfo.InvariantCulture)).IsMatch(Convert.ToString(left, CultureInfo.CurrentCulture));
      int? compared = Compare(left, right);
      switch (OperatorType)
      {
        case BinaryOperatorType.Equal:
          return compared == 0;
        case BinaryOperatorType.NotEqual:
          return compared != 0;
        case BinaryOperatorType.Greater:
          return compared > 0;
        case BinaryOperatorType.Less:
          return compared < 0;
        case BinaryOperatorType.LessOrEqual:
          return compared <= 0;
        default:
          return compared >= 0;
      }
    }

    private static int? Compare(object left, object right)
    {
      if (left == null || right == null)
        return left == null && right == null ? 0 : (int?) null;
      if (left is bool || right is bool)
        return IsTrue(left).CompareTo(IsTrue(right));
      if (IsNumber(left) && IsNumber(right) || IsNumber(left) && IsNumeric(right) || IsNumeric(left) && IsNumber(right))
        return Convert.ToDecimal(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(right, CultureInfo.InvariantCulture));
      return string.Compare(Convert.ToString(left, CultureInfo.InvariantCulture), Convert.ToString(right, CultureInfo.InvariantCulture), StringComparison.CurrentCulture);
    }

    private static bool IsNumber(object value)
    {
      return value is int || value is long || value is short || value is byte || value is decimal || value is double || value is float || value is uint || value is ulong || value is ushort || value is sbyte;
    }

    private static bool IsNumeric(object value)
    {
      decimal result;
      return value is string && decimal.TryParse((string) value, NumberStyles.Number, CultureInfo.InvariantCulture, out result);
    }

    private Regex GetLikeRegex(string pattern)
    {
      if (likeRegex == null || likePattern != pattern)
      {
        likeRegex = LikeToRegex(pattern);
        likePattern = pattern;
      }
      return likeRegex;
    }

    private static Regex LikeToRegex(string pattern)
    {
      var sb = new StringBuilder("^");
      for (int i = 0; i < pattern.Length; i++)
      {
        char c = pattern[i];
        if (c == '%')
          sb.Append(".*");
        else if (c == '_')
          sb.Append('.');
        else if (c == '[' && i + 2 < pattern.Length && pattern[i + 2] == ']')
        {
          sb.Append(Regex.Escape(pattern[i + 1].ToString()));
          i += 2;
        }
        else
          sb.Append(Regex.Escape(c.ToString()));
      }
      sb.Append('$');
      return new Regex(sb.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
    }

    public override string ToString()
    {
      string op;
      switch (OperatorType)
      {
        case BinaryOperatorType.Equal:
          op = "=";
          break;
        case BinaryOperatorType.NotEqual:
          op = "<>";
          break;
        case BinaryOperatorType.Greater:
          op = ">";
          break;
        case BinaryOperatorType.Less:
          op = "<";
          break;
        case BinaryOperatorType.LessOrEqual:
          op = "<=";
          break;
        case BinaryOperatorType.GreaterOrEqual:
          op = ">=";
          break;
        default:
          op = "Like";
          break;
      }
      return LeftOperand + " " + op + " " + RightOperand;
    }
  }
}
