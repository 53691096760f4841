using DataGeneration.Support;
using PolygonGeneration;

namespace Devart.SytaTor.DataGeneration.MySql.Views
{
  internal class MySqlPolygonGeneratorView : MySqlPointGeneratorView
  {
    private PolygonGeneratorOptionsAdapter polygonViewModel;

    public new PolygonGeneratorOptionsAdapter ViewModel
    {
      get { return polygonViewModel; }
      set
      {
        polygonViewModel = value;
        base.ViewModel = new PointOptionsViewModel(polygonViewModel.GeneratorOptions);
        AddSpin("Min vertex count:", polygonViewModel.GetMinAllowedVertexCount(), polygonViewModel.GetMaxAllowedVertexCount(), polygonViewModel.MinVertexCount, v => polygonViewModel.MinVertexCount = v);
        AddSpin("Max vertex count:", polygonViewModel.GetMinAllowedVertexCount(), polygonViewModel.GetMaxAllowedVertexCount(), polygonViewModel.MaxVertexCount, v => polygonViewModel.MaxVertexCount = v);
      }
    }
  }
}
