// Stand-in for Devart.Common.Lexer of Devart.Data (the maker's dotConnect core): splits SQL text into keywords
// (upper case), identifiers, numbers, quoted strings (unquoted) and symbols.
using System;
using System.Text;

namespace Devart.Common
{
  public class Lexer
  {
    private readonly string text;
    private readonly string[] symbols;
    private readonly string[] keywords;
    private int position;

    public Lexer(string text, string[] symbols, string[] keywords, LexerBehavior behavior)
    {
      this.text = text ?? string.Empty;
      this.symbols = symbols;
      this.keywords = keywords;
    }

    public string DecimalSeparator { get; set; }

    public Token GetNextToken()
    {
      while (position < text.Length && char.IsWhiteSpace(text[position]))
        position++;
      if (position >= text.Length)
        return new Token(TokenType.EOF, 0, null);
      char c = text[position];
      if (c == '\'' || c == '"' || c == '`')
        return new Token(c == '`' ? TokenType.Identifier : TokenType.String, 0, ReadQuoted(c));
      if (char.IsLetterOrDigit(c) || c == '_' || c == '$')
      {
        int start = position;
        while (position < text.Length && (char.IsLetterOrDigit(text[position]) || text[position] == '_' || text[position] == '$' || IsDecimalSeparator(text[position])))
          position++;
        string word = text.Substring(start, position - start);
        if (char.IsDigit(word[0]))
          return new Token(TokenType.Number, 0, word);
        string upper = word.ToUpperInvariant();
        return Array.IndexOf(keywords, upper) >= 0 ? new Token(TokenType.Keyword, 0, upper) : new Token(TokenType.Identifier, 0, word);
      }
      position++;
      string symbol = c.ToString();
      int index = Array.IndexOf(symbols, symbol);
      return new Token(TokenType.Symbol, index >= 0 ? index + 1 : (int)LexerSpecific.OTHER, symbol);
    }

    private bool IsDecimalSeparator(char c)
    {
      return !string.IsNullOrEmpty(DecimalSeparator) && DecimalSeparator.IndexOf(c) >= 0;
    }

    private string ReadQuoted(char quote)
    {
      StringBuilder value = new StringBuilder();
      position++;
      while (position < text.Length)
      {
        char c = text[position++];
        if (c == '\\' && quote != '`' && position < text.Length)
        {
          value.Append(text[position++]);
          continue;
        }
        if (c == quote)
        {
          if (position < text.Length && text[position] == quote)
          {
            value.Append(quote);
            position++;
            continue;
          }
          break;
        }
        value.Append(c);
      }
      return value.ToString();
    }
  }
}
