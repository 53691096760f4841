// Stand-in for DevExpress.Data.Filtering.CriteriaOperator (DevExpress is not served): a filter criterion, parsed from and written as DevExpress criteria text, that tells whether a row fits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DevExpress.Data.Filtering
{
  public abstract class CriteriaOperator
  {
    public static CriteriaOperator Parse(string criteria)
    {
      if (string.IsNullOrWhiteSpace(criteria))
        return null;
      return new CriteriaParser(criteria).ParseAll();
    }

    internal abstract object Evaluate(Func<string, object> getValue);

    internal bool Fit(Func<string, object> getValue)
    {
      return IsTrue(Evaluate(getValue));
    }

    internal static bool IsTrue(object value)
    {
      if (value is bool)
        return (bool) value;
      if (value == null || value is DBNull)
        return false;
      bool result;
      return bool.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), out result) && result;
    }

    internal static string FormatValue(object value)
    {
      if (value == null)
        return "null";
      if (value is string)
        return "'" + ((string) value).Replace("'", "''") + "'";
      if (value is bool)
        return (bool) value ? "True" : "False";
      return Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    private sealed class CriteriaParser
    {
      private readonly string text;
      private int pos;

      public CriteriaParser(string text)
      {
        this.text = text;
      }

      public CriteriaOperator ParseAll()
      {
        CriteriaOperator result = ParseOr();
        SkipSpaces();
        if (pos < text.Length)
          throw new FormatException("Unexpected text in the criteria at " + pos + ": " + text);
        return result;
      }

      private CriteriaOperator ParseOr()
      {
        var operands = new List<CriteriaOperator> { ParseAnd() };
        while (TryKeyword("or") || TrySymbol("||"))
          operands.Add(ParseAnd());
        return operands.Count == 1 ? operands[0] : new GroupOperator(GroupOperatorType.Or, operands.ToArray());
      }

      private CriteriaOperator ParseAnd()
      {
        var operands = new List<CriteriaOperator> { ParseNot() };
        while (TryKeyword("and") || TrySymbol("&&"))
          operands.Add(ParseNot());
        return operands.Count == 1 ? operands[0] : new GroupOperator(GroupOperatorType.And, operands.ToArray());
      }

      private CriteriaOperator ParseNot()
      {
        if (TryKeyword("not") || TrySymbol("!"))
          return new UnaryOperator(UnaryOperatorType.Not, ParseNot());
        return ParseComparison();
      }

      private CriteriaOperator ParseComparison()
      {
        CriteriaOperator left = ParseOperand();
        BinaryOperatorType type;
        if (TrySymbol("==") || TrySymbol("="))
          type = BinaryOperatorType.Equal;
        else if (TrySymbol("<>") || TrySymbol("!="))
          type = BinaryOperatorType.NotEqual;
        else if (TrySymbol(">="))
          type = BinaryOperatorType.GreaterOrEqual;
        else if (TrySymbol("<="))
          type = BinaryOperatorType.LessOrEqual;
        else if (TrySymbol(">"))
          type = BinaryOperatorType.Greater;
        else if (TrySymbol("<"))
          type = BinaryOperatorType.Less;
        else if (TryKeyword("like"))
          type = BinaryOperatorType.Like;
        else
          return left;
        return new BinaryOperator(left, ParseOperand(), type);
      }

      private CriteriaOperator ParseOperand()
      {
        SkipSpaces();
        if (pos >= text.Length)
          throw new FormatException("The criteria ends too early: " + text);
        char c = text[pos];
        if (c == '(')
        {
          pos++;
          CriteriaOperator inner = ParseOr();
          if (!TrySymbol(")"))
            throw new FormatException("')' expected in the criteria: " + text);
          return inner;
        }
        if (c == '[')
        {
          int end = text.IndexOf(']', pos);
          if (end < 0)
            throw new FormatException("']' expected in the criteria: " + text);
          string name = text.Substring(pos + 1, end - pos - 1);
          pos = end + 1;
          return new OperandProperty(name);
        }
        if (c == '\'')
        {
          var sb = new StringBuilder();
          pos++;
          while (true)
          {
            if (pos >= text.Length)
              throw new FormatException("Unclosed string in the criteria: " + text);
            if (text[pos] == '\'')
            {
              if (pos + 1 < text.Length && text[pos + 1] == '\'')
              {
                sb.Append('\'');
                pos += 2;
                continue;
              }
              pos++;
              break;
            }
            sb.Append(text[pos++]);
          }
          return new OperandValue(sb.ToString());
        }
        if (char.IsDigit(c) || c == '-' || c == '.')
        {
          int start = pos++;
          while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
            pos++;
          string number = text.Substring(start, pos - start);
          if (number.IndexOf('.') >= 0)
            return new OperandValue(double.Parse(number, CultureInfo.InvariantCulture));
          return new OperandValue(long.Parse(number, CultureInfo.InvariantCulture));
        }
        if (TryKeyword("true"))
          return new OperandValue(true);
        if (TryKeyword("false"))
          return new OperandValue(false);
        if (TryKeyword("null"))
          return new OperandValue(null);
        if (char.IsLetter(c) || c == '_')
        {
          int start = pos;
          while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '.'))
            pos++;
          return new OperandProperty(text.Substring(start, pos - start));
        }
        throw new FormatException("Unexpected character '" + c + "' in the criteria: " + text);
      }

      private void SkipSpaces()
      {
        while (pos < text.Length && char.IsWhiteSpace(text[pos]))
          pos++;
      }

      private bool TrySymbol(string symbol)
      {
        SkipSpaces();
        if (string.CompareOrdinal(text, pos, symbol, 0, symbol.Length) != 0)
          return false;
        pos += symbol.Length;
        return true;
      }

      private bool TryKeyword(string keyword)
      {
        SkipSpaces();
        int end = pos + keyword.Length;
        if (end > text.Length || string.Compare(text, pos, keyword, 0, keyword.Length, StringComparison.OrdinalIgnoreCase) != 0)
          return false;
        if (end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_'))
          return false;
        pos = end;
        return true;
      }
    }
  }
}
