namespace Devart.SytaTor.MySql
{
  public static class MySqlDataGeneratorSR
  {
    public static string GeneratorNameMediumInt
    {
      get { return "Medium Integer"; }
    }

    public static string GeneratorDescriptionMediumInt
    {
      get { return "Generates random mediumint values within the specified range."; }
    }

    public static string GeneratorNameUnsignedMediumInt
    {
      get { return "Unsigned Medium Integer"; }
    }

    public static string GeneratorDescriptionUnsignedMediumInt
    {
      get { return "Generates random unsigned mediumint values within the specified range."; }
    }

    public static string GeneratorNameTimestamp
    {
      get { return "Timestamp"; }
    }

    public static string GeneratorDescriptionTimestamp
    {
      get { return "Generates random timestamp values within the specified range."; }
    }

    public static string GeneratorNamePoint
    {
      get { return "Point"; }
    }

    public static string GeneratorDescriptionPoint
    {
      get { return "Generates random point values with X and Y within the specified ranges."; }
    }

    public static string GeneratorNamePolygon
    {
      get { return "Polygon"; }
    }

    public static string GeneratorDescriptionPolygon
    {
      get { return "Generates random polygon values with the specified number of vertices within the specified X and Y ranges."; }
    }

    public static string ValidationMinVertexCannotBeLessThanMinAllowed
    {
      get { return "The minimum number of vertices cannot be less than {0}."; }
    }

    public static string ValidationMaxVertexCannotBeMoreThanMaxAllowed
    {
      get { return "The maximum number of vertices cannot be more than {0}."; }
    }

    public static string ValidationMinVertexLessOrEqualToMaxVertex
    {
      get { return "The minimum number of vertices must be less than or equal to the maximum number of vertices."; }
    }

    public static string ValidationMinPointCannotBeLessThanMinAllowed
    {
      get { return "The minimum number of points cannot be less than {0}."; }
    }

    public static string ValidationMaxPointCannotBeMoreThanMaxAllowed
    {
      get { return "The maximum number of points cannot be more than {0}."; }
    }

    public static string ValidationMinPointLessOrEqualToMaxPoint
    {
      get { return "The minimum number of points must be less than or equal to the maximum number of points."; }
    }

    public static string ValidationMinPolygonCannotBeLessThanMinAllowed
    {
      get { return "The minimum number of polygons cannot be less than {0}."; }
    }

    public static string ValidationMaxPolygonCannotBeMoreThanMaxAllowed
    {
      get { return "The maximum number of polygons cannot be more than {0}."; }
    }

    public static string ValidationMinPolygonLessOrEqualToMaxPolygon
    {
      get { return "The minimum number of polygons must be less than or equal to the maximum number of polygons."; }
    }
  }
}
