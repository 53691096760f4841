using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Validate;
using Xunit;

namespace Tests.DataGeneration
{
  public class OptionsValidationTests
  {
    private class PolygonOptions : MySqlPolygonGeneratorOptions
    {
      public List<ValidationSummary> Validate()
      {
        return GetValidateSummaries();
      }
    }

    private class TimestampOptions : MySqlTimestampGeneratorOptions
    {
      public List<ValidationSummary> Validate()
      {
        return GetValidateSummaries();
      }
    }

    [Fact]
    public void OutOfRangeSpatialOptionsAreReported()
    {
      var options = new PolygonOptions { MinX = -10, MaxX = 10, MinY = -10, MaxY = 10, MinVertexCount = 3, MaxVertexCount = 10 };
      Assert.Null(options.Validate());

      options.MaxVertexCount = 12;
      Assert.Equal("The maximum number of vertices cannot be more than 10.", Assert.Single(options.Validate()).ToString());

      options.MaxVertexCount = 5;
      options.MinX = -91;
      Assert.Equal("The minimum X value cannot be less than -90.", Assert.Single(options.Validate()).ToString());
    }

    [Fact]
    public void TimestampBeyondItsRangeIsReported()
    {
      var options = new TimestampOptions { MinDate = new DateTime(2001, 1, 1), MaxDate = new DateTime(2001, 6, 1) };
      Assert.Empty(options.Validate());

      options.MaxDate = new DateTime(2040, 1, 1);

      Assert.Single(options.Validate());
    }
  }
}
