namespace Devart.SytaTor.DataGeneration.Views
{
  public interface IValueDistributionView
  {
    void OnReady(GeneratorOptionsViewModel generatorOptionsViewModel);
  }
}
