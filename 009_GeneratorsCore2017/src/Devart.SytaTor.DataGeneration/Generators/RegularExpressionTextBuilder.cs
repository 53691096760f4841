using System.Collections.Generic;
using System.Text;
using Devart.SytaTor.DataGeneration.Exceptions;
using Devart.SytaTor.DataGeneration.Randomizers;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public class RegularExpressionTextBuilder
  {
    private const int MaxOpenRepeat = 8;
    private const string PrintableCharacters = " !\"#%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_abcdefghijklmnopqrstuvwxyz{|}~";

    private readonly string expression;

    public RegularExpressionTextBuilder(string expression)
    {
      this.expression = expression ?? string.Empty;
      Validate(0, this.expression.Length);
    }

    public string Expression
    {
      get { return expression; }
    }

    public string Build(Randomizer random)
    {
      var text = new StringBuilder();
      AppendAlternation(text, random, 0, expression.Length);
      return text.ToString();
    }

    private void Validate(int start, int end)
    {
      int depth = 0;
      for (int i = start; i < end; i++)
      {
        char c = expression[i];
        if (c == '\\')
          i++;
        else if (c == '[')
          i = FindClassEnd(i);
        else if (c == '(')
          depth++;
        else if (c == ')' && --depth < 0)
          throw new InvalidRegularExpressionException(expression, i);
        else if (c == '{')
          ReadBraces(i, out i);
      }
      if (depth != 0)
        throw new InvalidRegularExpressionException(expression, end);
    }

    private void AppendAlternation(StringBuilder text, Randomizer random, int start, int end)
    {
      List<int> bounds = new List<int> { start - 1 };
      int depth = 0;
      for (int i = start; i < end; i++)
      {
        char c = expression[i];
        if (c == '\\')
          i++;
        else if (c == '[')
          i = FindClassEnd(i);
        else if (c == '(')
          depth++;
        else if (c == ')')
          depth--;
        else if (c == '|' && depth == 0)
          bounds.Add(i);
      }
      bounds.Add(end);
      if (bounds.Count == 2)
      {
        AppendSequence(text, random, start, end);
        return;
      }

      var branches = new List<int[]>();
      long total = 0;
      for (int b = 0; b < bounds.Count - 1; b++)
      {
        int branchStart = bounds[b] + 1;
        int branchEnd = bounds[b + 1];
        int weight = ReadWeight(branchStart, ref branchEnd);
        branches.Add(new[] { branchStart, branchEnd, weight });
        total += weight;
      }
      long pick = random.Next(1L, total);
      foreach (int[] branch in branches)
      {
        pick -= branch[2];
        if (pick <= 0)
        {
          AppendSequence(text, random, branch[0], branch[1]);
          return;
        }
      }
    }

    private int ReadWeight(int start, ref int end)
    {
      if (end - start < 4 || expression[end - 1] != '"')
        return 1;
      int quote = expression.LastIndexOf('"', end - 2, end - 1 - start);
      if (quote < start + 1 || expression[quote - 1] != '$' || quote == end - 2)
        return 1;
      int weight;
      if (!int.TryParse(expression.Substring(quote + 1, end - quote - 2), out weight) || weight < 0)
        return 1;
      end = quote - 1;
      return weight;
    }

    private void AppendSequence(StringBuilder text, Randomizer random, int start, int end)
    {
      int i = start;
      while (i < end)
      {
        int atomStart = i;
        int atomEnd;
        char c = expression[i];
        if (c == '(')
        {
          atomEnd = FindGroupEnd(i) + 1;
        }
        else if (c == '[')
        {
          atomEnd = FindClassEnd(i) + 1;
        }
        else if (c == '\\')
        {
          if (i + 1 >= end)
            throw new InvalidRegularExpressionException(expression, i);
          atomEnd = i + 2;
        }
        else if ((c == '^' && i == start) || (c == '$' && i == end - 1))
        {
          i++;
          continue;
        }
        else
        {
          atomEnd = i + 1;
        }

        int min = 1;
        int max = 1;
        i = atomEnd;
        if (i < end)
        {
          char q = expression[i];
          if (q == '?')
          {
            min = 0;
            i++;
          }
          else if (q == '*')
          {
            min = 0;
            max = MaxOpenRepeat;
            i++;
          }
          else if (q == '+')
          {
            max = MaxOpenRepeat;
            i++;
          }
          else if (q == '{')
          {
            int[] range = ReadBraces(i, out i);
            i++;
            min = range[0];
            max = range[1];
          }
          if (i < end && expression[i] == '?' && (q == '?' || q == '*' || q == '+' || q == '{'))
            i++;
        }

        int count = random.Next(min, max);
        for (int n = 0; n < count; n++)
          AppendAtom(text, random, atomStart, atomEnd);
      }
    }

    private void AppendAtom(StringBuilder text, Randomizer random, int start, int end)
    {
      char c = expression[start];
      if (c == '(')
      {
        int inner = start + 1;
        if (inner + 1 < end && expression[inner] == '?' && expression[inner + 1] == ':')
          inner += 2;
        AppendAlternation(text, random, inner, end - 1);
      }
      else if (c == '[')
      {
        text.Append(PickFromClass(random, start + 1, end - 1));
      }
      else if (c == '\\')
      {
        string set = GetEscapeSet(expression[start + 1]);
        text.Append(set != null ? set[random.Next(0, set.Length - 1)] : GetEscapeChar(expression[start + 1]));
      }
      else
      {
        text.Append(c);
      }
    }

    private char PickFromClass(Randomizer random, int start, int end)
    {
      bool negate = start < end && expression[start] == '^';
      if (negate)
        start++;
      var chars = new StringBuilder();
      for (int i = start; i < end; i++)
      {
        char c = expression[i];
        if (c == '\\' && i + 1 < end)
        {
          string set = GetEscapeSet(expression[++i]);
          if (set != null)
          {
            chars.Append(set);
            continue;
          }
          c = GetEscapeChar(expression[i]);
        }
        if (i + 2 < end && expression[i + 1] == '-')
        {
          char last = expression[i + 2];
          if (last == '\\' && i + 3 < end)
          {
            last = GetEscapeChar(expression[i + 3]);
            i++;
          }
          if (last < c)
            throw new InvalidRegularExpressionException(expression, i);
          for (char r = c; r <= last; r++)
            chars.Append(r);
          i += 2;
        }
        else
        {
          chars.Append(c);
        }
      }

      string candidates = chars.ToString();
      if (negate)
      {
        var allowed = new StringBuilder();
        foreach (char p in PrintableCharacters)
          if (candidates.IndexOf(p) < 0)
            allowed.Append(p);
        candidates = allowed.ToString();
      }
      if (candidates.Length == 0)
        throw new InvalidRegularExpressionException(expression, start);

      return candidates[random.Next(0, candidates.Length - 1)];
    }

    private static string GetEscapeSet(char c)
    {
      switch (c)
      {
        case 'd':
          return "0123456789";
        case 'D':
          return "123456789";
        case 'w':
          return "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789_";
        case 'W':
          return " !#%&*+,-./:;=?@";
        case 's':
          return " ";
        case 'b':
          return "01";
        case 'h':
          return "0123456789ABCDEF";
        default:
          return null;
      }
    }

    private static char GetEscapeChar(char c)
    {
      switch (c)
      {
        case 'n':
          return '\n';
        case 'r':
          return '\r';
        case 't':
          return '\t';
        default:
          return c;
      }
    }

    private int FindGroupEnd(int start)
    {
      int depth = 0;
      for (int i = start; i < expression.Length; i++)
      {
        char c = expression[i];
        if (c == '\\')
          i++;
        else if (c == '[')
          i = FindClassEnd(i);
        else if (c == '(')
          depth++;
        else if (c == ')' && --depth == 0)
          return i;
      }
      throw new InvalidRegularExpressionException(expression, start);
    }

    private int FindClassEnd(int start)
    {
      int i = start + 1;
      if (i < expression.Length && expression[i] == '^')
        i++;
      if (i < expression.Length && expression[i] == ']')
        i++;
      for (; i < expression.Length; i++)
      {
        if (expression[i] == '\\')
          i++;
        else if (expression[i] == ']')
          return i;
      }
      throw new InvalidRegularExpressionException(expression, start);
    }

    private int[] ReadBraces(int start, out int end)
    {
      end = expression.IndexOf('}', start);
      if (end < 0)
        throw new InvalidRegularExpressionException(expression, start);
      string body = expression.Substring(start + 1, end - start - 1);
      string[] parts = body.Split(',');
      int min;
      int max;
      if (parts.Length == 1 && int.TryParse(parts[0], out min))
        return new[] { min, min };
      if (parts.Length == 2)
      {
        if (parts[0].Length == 0)
          min = 0;
        else if (!int.TryParse(parts[0], out min))
          throw new InvalidRegularExpressionException(expression, start);
        if (parts[1].Length == 0)
          max = min + MaxOpenRepeat;
        else if (!int.TryParse(parts[1], out max))
          throw new InvalidRegularExpressionException(expression, start);
        if (min >= 0 && max >= min)
          return new[] { min, max };
      }
      throw new InvalidRegularExpressionException(expression, start);
    }
  }
}
