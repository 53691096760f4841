using System;
using System.Collections.Generic;
using Devart.Shell.LanguageService;
using Devart.SytaTor.LanguageService.Lexer;

namespace Devart.SytaTor.MySql
{
  public class MySqlTokenSourceProvider : ITokenSourceProvider
  {
    public ISqlTokenSource GetTokens(string text, bool skipComments)
    {
      return new MySqlTokenSource(Scan(text ?? string.Empty, skipComments));
    }

    private static List<ICodeToken> Scan(string text, bool skipComments)
    {
      List<ICodeToken> tokens = new List<ICodeToken>();
      int position = 0;
      while (position < text.Length)
      {
        char c = text[position];
        int start = position;
        if (char.IsWhiteSpace(c))
        {
          position++;
          continue;
        }
        bool lineComment = c == '#' || (c == '-' && position + 1 < text.Length && text[position + 1] == '-' && (position + 2 >= text.Length || char.IsWhiteSpace(text[position + 2]) || char.IsControl(text[position + 2])));
        bool blockComment = c == '/' && position + 1 < text.Length && text[position + 1] == '*';
        if (lineComment || blockComment)
        {
          if (lineComment)
          {
            while (position < text.Length && text[position] != '\n' && text[position] != '\r')
              position++;
          }
          else
          {
            int end = text.IndexOf("*/", position + 2, StringComparison.Ordinal);
            position = end < 0 ? text.Length : end + 2;
          }
          if (!skipComments)
            tokens.Add(new MySqlToken(0, text.Substring(start, position - start)));
          continue;
        }
        if (c == '`' || c == '"' || c == '\'')
        {
          position++;
          while (position < text.Length)
          {
            if (text[position] == c && (position + 1 >= text.Length || text[position + 1] != c))
              break;
            position += text[position] == c ? 2 : 1;
          }
          position = Math.Min(position + 1, text.Length);
          tokens.Add(new MySqlToken((int)SqlToken.IDENTIFIER, text.Substring(start, position - start)));
          continue;
        }
        if (char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '.')
        {
          while (position < text.Length && (char.IsLetterOrDigit(text[position]) || text[position] == '_' || text[position] == '$' || text[position] == '.'))
            position++;
          string word = text.Substring(start, position - start);
          SqlToken keyword;
          int type = (int)SqlToken.IDENTIFIER;
          if (char.IsDigit(word[0]))
            type = 0;
          else if (Enum.TryParse(word.ToUpperInvariant(), out keyword) && keyword > SqlToken.EQUAL && keyword.ToString() == word.ToUpperInvariant())
            type = (int)keyword;
          tokens.Add(new MySqlToken(type, word));
          continue;
        }
        position++;
        tokens.Add(new MySqlToken(c == '=' ? (int)SqlToken.EQUAL : 0, c.ToString()));
      }
      tokens.Add(new MySqlToken((int)SqlToken.EOF, string.Empty));
      return tokens;
    }

    private class MySqlToken : ICodeToken
    {
      public MySqlToken(int type, string text)
      {
        Type = type;
        Text = text;
      }

      public int Type { get; private set; }

      public string Text { get; private set; }

      public bool IsEof
      {
        get { return Type == (int)SqlToken.EOF; }
      }
    }

    private class MySqlTokenSource : ISqlTokenSource
    {
      private readonly List<ICodeToken> tokens;
      private int index = -1;

      public MySqlTokenSource(List<ICodeToken> tokens)
      {
        this.tokens = tokens;
      }

      public IToken CurrentToken
      {
        get { return index >= 0 && index < tokens.Count ? tokens[index] : null; }
      }

      public bool NextToken()
      {
        if (index + 1 >= tokens.Count)
          return false;
        index++;
        return true;
      }
    }
  }
}
