using System;
using Devart.SytaTor.Integration;
using Xunit;

namespace Tests.Integration
{
  public class VisualDataSourceTests
  {
    [Fact]
    public void ValuesAreWrappedWithTheirVsUITypeAndReadBack()
    {
      VsUIObject value = VsUIObject.Create(42);
      string type;
      Assert.Equal(0, value.get_Type(out type));
      Assert.Equal("VsUI.Int32", type);
      Assert.Equal(42, VisualDataSource.GetValue(value));
      VsUIObject flag = VsUIObject.Create(true);
      flag.get_Type(out type);
      Assert.Equal("VsUI.Boolean", type);
      bool equal;
      value.Equals(VsUIObject.Create(42), out equal);
      Assert.True(equal);
      Assert.Null(VisualDataSource.GetValue(null));
      Assert.Throws<NotSupportedException>(() => VsUIObject.Create(DateTime.Now));
    }
  }
}
