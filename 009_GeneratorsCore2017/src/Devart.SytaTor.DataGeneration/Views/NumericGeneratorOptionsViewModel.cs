using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class NumericGeneratorOptionsViewModel : GeneratorOptionsViewModel
  {
    public NumericGeneratorOptionsViewModel(IGeneratorOptions options)
      : base(options)
    {
    }
  }
}
