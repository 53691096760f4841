// Stand-in for Devart.Common.Token of Devart.Data (the maker's dotConnect core): one token of the SQL lexer.
namespace Devart.Common
{
  public class Token
  {
    public Token(TokenType type, int id, object value)
    {
      Type = type;
      Id = id;
      Value = value;
    }

    public TokenType Type { get; private set; }

    public int Id { get; private set; }

    public object Value { get; private set; }

    public override string ToString()
    {
      return Value != null ? Value.ToString() : string.Empty;
    }
  }
}
