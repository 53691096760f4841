using Devart.SytaTor.DataGeneration.Views;

namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IGeneratorOptionsView
  {
    GeneratorOptionsViewModel ViewModel { get; set; }

    void OnReady();
  }
}
