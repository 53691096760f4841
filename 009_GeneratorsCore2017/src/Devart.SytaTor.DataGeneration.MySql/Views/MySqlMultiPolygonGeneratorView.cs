using DataGeneration.Support;

namespace Devart.SytaTor.DataGeneration.MySql.Views
{
  internal class MySqlMultiPolygonGeneratorView : MySqlPolygonGeneratorView
  {
    private MultiPolygonOptionsViewModel multiPolygonViewModel;

    public new MultiPolygonOptionsViewModel ViewModel
    {
      get { return multiPolygonViewModel; }
      set
      {
        multiPolygonViewModel = value;
        base.ViewModel = value;
        AddSpin("Min polygon count:", multiPolygonViewModel.GetMinAllowedPolygonCount(), multiPolygonViewModel.GetMaxAllowedPolygonCount(), multiPolygonViewModel.MinPolygonCount, v => multiPolygonViewModel.MinPolygonCount = v);
        AddSpin("Max polygon count:", multiPolygonViewModel.GetMinAllowedPolygonCount(), multiPolygonViewModel.GetMaxAllowedPolygonCount(), multiPolygonViewModel.MaxPolygonCount, v => multiPolygonViewModel.MaxPolygonCount = v);
      }
    }
  }
}
