using System.Collections;

namespace Devart.SytaTor.Utils
{
  public static class SqlLexem
  {
    public static readonly Hashtable Symbols = new Hashtable
    {
      { "(", 1 }, { ")", 2 }, { ",", 3 }, { ";", 4 }, { ".", 5 }, { "=", 6 }, { "<", 7 }, { ">", 8 }, { "<=", 9 }, { ">=", 10 },
      { "<>", 11 }, { "+", 12 }, { "-", 13 }, { "*", 14 }, { "/", 15 }, { "||", 16 }, { ":", 17 }
    };

    public static readonly Hashtable Keywords = new Hashtable
    {
      { "SELECT", 1001 }, { "FROM", 1002 }, { "WHERE", 1003 }, { "AND", 1004 }, { "OR", 1005 }, { "NOT", 1006 }, { "NULL", 1007 },
      { "IS", 1008 }, { "IN", 1009 }, { "AS", 1010 }, { "ON", 1011 }, { "JOIN", 1012 }, { "ORDER", 1013 }, { "BY", 1014 },
      { "GROUP", 1015 }, { "HAVING", 1016 }, { "DROP", 1017 }, { "INTO", 1018 }, { "VALUES", 1019 }, { "DISTINCT", 1020 },
      { "UNION", 1021 }, { "LIKE", 1022 }, { "BETWEEN", 1023 }, { "EXISTS", 1024 }
    };
  }
}
