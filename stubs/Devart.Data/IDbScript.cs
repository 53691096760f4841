// Stand-in for Devart.Data.IDbScript of Devart.Data (the maker's dotConnect core): a SQL script of several statements.
namespace Devart.Data
{
  public interface IDbScript
  {
  }
}
