// Stand-in for Devart.Common.LexerSpecific of Devart.Data (the maker's dotConnect core): ids of the symbol tokens.
namespace Devart.Common
{
  public enum LexerSpecific
  {
    LPAREN = 1,
    RPAREN = 2,
    COMMA = 3,
    OTHER = 4
  }
}
