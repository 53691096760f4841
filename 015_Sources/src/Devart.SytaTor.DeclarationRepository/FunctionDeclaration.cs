namespace Devart.SytaTor.DeclarationRepository
{
  using Devart.Shell.Common;

  public class FunctionDeclaration : TypedDeclaration
  {
    public FunctionDeclaration(BitSet type, string name, Declaration parent, DataTypeInfo dataTypeInfo, string category)
      : base(type, name, parent, dataTypeInfo)
    {
      Category = category;
    }

    public string Category { get; }
  }
}
