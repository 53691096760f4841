using System.ComponentModel;
using Devart.SytaTor.Compare.Cache;

namespace Devart.SytaTor.Compare
{
  public abstract class CachedDataSource : ITypedList
  {
    public abstract ISyncRecordsStorage RecordsSelection { get; }

    public abstract PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors);

    public abstract string GetListName(PropertyDescriptor[] listAccessors);
  }
}
