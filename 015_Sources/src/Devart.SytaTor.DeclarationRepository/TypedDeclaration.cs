namespace Devart.SytaTor.DeclarationRepository
{
  using Devart.Shell.Common;

  public class TypedDeclaration : Declaration, ITypedDeclaration
  {
    public TypedDeclaration(BitSet type, string name, Declaration parent, DataTypeInfo dataTypeInfo)
      : base(type, name, parent)
    {
      DataTypeInfo = dataTypeInfo;
    }

    public DataTypeInfo DataTypeInfo { get; }
  }
}
