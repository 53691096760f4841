namespace Devart.SytaTor.DeclarationRepository
{
  public interface ITypedDeclaration
  {
    DataTypeInfo DataTypeInfo { get; }
  }
}
