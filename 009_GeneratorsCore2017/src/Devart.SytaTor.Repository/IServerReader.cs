using System.Collections.Generic;
using System.Data;

namespace Devart.SytaTor.Repository
{
  public interface IServerReader
  {
    string Name { get; }

    IServerReaderContext Context { get; set; }

    IList<string> DependsOn { get; }

    string GetQuery(string parameter);

    void BeforeFetch();

    void Read(IDataReader reader);

    void AfterFetch();
  }
}
