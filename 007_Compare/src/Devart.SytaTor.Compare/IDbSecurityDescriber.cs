using System.Collections.Generic;

namespace Devart.SytaTor.Compare
{
  public interface IDbSecurityDescriber
  {
    IList<string> Describe(string database);
  }
}
