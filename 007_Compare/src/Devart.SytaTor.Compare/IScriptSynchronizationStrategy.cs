using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public interface IScriptSynchronizationStrategy
  {
    IScriptBuilder ScriptBuilder { get; }

    void GenerateScriptHeader(IProductInfo productInfo);
  }
}
