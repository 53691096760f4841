namespace Devart.SytaTor.DeclarationRepository
{
  using System.Data;

  public class ParameterDeclaration : TypedDeclaration
  {
    public ParameterDeclaration(string name, Declaration parent, DataTypeInfo dataTypeInfo, ParameterDirection direction)
      : base(DeclarationType.Parameter, name, parent, dataTypeInfo)
    {
      Direction = direction;
    }

    public ParameterDirection Direction { get; }
  }
}
