namespace Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces
{
  public interface IDeclarationMembersProvider
  {
  }
}
