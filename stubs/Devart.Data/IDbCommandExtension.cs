// Stand-in for Devart.Data.IDbCommandExtension of Devart.Data (the maker's dotConnect core): the command contract its providers' commands extend.
using System.Data;

namespace Devart.Data
{
  public interface IDbCommandExtension : IDbCommand
  {
  }
}
