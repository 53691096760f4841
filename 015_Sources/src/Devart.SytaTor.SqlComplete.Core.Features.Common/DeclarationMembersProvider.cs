namespace Devart.SytaTor.SqlComplete.Core.Features.Common
{
  using Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces;

  public class DeclarationMembersProvider : IDeclarationMembersProvider
  {
  }
}
