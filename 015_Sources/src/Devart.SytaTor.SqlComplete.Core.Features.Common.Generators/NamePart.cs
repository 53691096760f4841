namespace Devart.SytaTor.SqlComplete.Core.Features.Common.Generators
{
  using Devart.Shell.Common;
  using Devart.SytaTor.DeclarationRepository;

  public class NamePart
  {
    public NamePart()
    {
    }

    public NamePart(IDeclaration declaration)
    {
      Name = declaration.Name;
      Type = declaration.Type;
    }

    public string Name { get; set; }

    public BitSet Type { get; set; }
  }
}
