namespace Devart.SytaTor.SqlComplete.Core.ContextDetection
{
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public interface ICodeContextsFactory
  {
    ICodeContext GetContext(CodeContexts code);
  }
}
