namespace Devart.SytaTor.Repository
{
  public interface IModelResolver
  {
    DbObjectType ModelType { get; }

    bool Resolve(BinderModelInfo modelInfo);
  }
}
