// Stand-in for Devart.Data.IDbConnectionExtension of Devart.Data (the maker's dotConnect core): the connection contract its providers' connections extend.
using System.Data;

namespace Devart.Data
{
  public interface IDbConnectionExtension : IDbConnection
  {
  }
}
