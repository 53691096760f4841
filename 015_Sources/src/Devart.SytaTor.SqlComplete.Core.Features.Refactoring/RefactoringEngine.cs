namespace Devart.SytaTor.SqlComplete.Core.Features.Refactoring
{
  public class RefactoringEngine : IRefactoringEngine
  {
  }
}
