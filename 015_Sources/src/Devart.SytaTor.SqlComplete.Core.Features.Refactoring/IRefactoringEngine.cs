namespace Devart.SytaTor.SqlComplete.Core.Features.Refactoring
{
  public interface IRefactoringEngine
  {
  }
}
