using System;
using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels
{
  public class ObjectModelName : IObjectModelName
  {
    private readonly ISchemaObjectNameConverter nameConverter;

    public ObjectModelName(ISchemaObjectNameConverter nameConverter, IServerInformation serverInfo = null)
    {
      this.nameConverter = nameConverter;
      Parts = new Dictionary<string, string>();
    }

    public Dictionary<string, string> Parts { get; private set; }

    public Guid RootUID { get; set; }

    public Guid ParentUID { get; set; }

    public string Name
    {
      get { return Parts.TryGetValue("Name", out string name) ? name : null; }
    }

    public string FullName
    {
      get { return string.Join(".", Parts.Values.Select(part => nameConverter != null ? nameConverter.QuoteName(part) : part)); }
    }
  }
}
