using DataGeneration.Support;

namespace Devart.SytaTor.DataGeneration.MySql.Views
{
  internal class MySqlMultiPointGeneratorView : MySqlPointGeneratorView
  {
    private MultiPointOptionsViewModel multiPointViewModel;

    public new MultiPointOptionsViewModel ViewModel
    {
      get { return multiPointViewModel; }
      set
      {
        multiPointViewModel = value;
        base.ViewModel = value;
        AddSpin("Min point count:", multiPointViewModel.GetMinAllowedMultiPointCount(), multiPointViewModel.GetMaxAllowedMultiPointCount(), multiPointViewModel.MinPointCount, v => multiPointViewModel.MinPointCount = v);
        AddSpin("Max point count:", multiPointViewModel.GetMinAllowedMultiPointCount(), multiPointViewModel.GetMaxAllowedMultiPointCount(), multiPointViewModel.MaxPointCount, v => multiPointViewModel.MaxPointCount = v);
      }
    }
  }
}
