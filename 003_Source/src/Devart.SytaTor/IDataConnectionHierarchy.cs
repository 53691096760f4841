using Devart.Shell;

namespace Devart.SytaTor
{
  public interface IDataConnectionHierarchy : IHierarchy
  {
    SchemaType SchemaType { get; set; }
  }
}
