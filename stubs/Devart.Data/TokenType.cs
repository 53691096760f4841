// Stand-in for Devart.Common.TokenType of Devart.Data (the maker's dotConnect core): kinds of lexer tokens.
namespace Devart.Common
{
  public enum TokenType
  {
    EOF,
    Keyword,
    Identifier,
    Number,
    String,
    Symbol
  }
}
