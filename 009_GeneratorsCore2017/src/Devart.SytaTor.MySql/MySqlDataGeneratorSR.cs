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

    public static string ValidationMinLineCannotBeLessThanMinAllowed
    {
      get { return "The minimum number of lines cannot be less than {0}."; }
    }

    public static string ValidationMaxLineCannotBeMoreThanMaxAllowed
    {
      get { return "The maximum number of lines cannot be more than {0}."; }
    }

    public static string ValidationMinLineLessOrEqualToMaxLine
    {
      get { return "The minimum number of lines must be less than or equal to the maximum number of lines."; }
    }

    public static string GeneratorNameMultiPoint
    {
      get { return "MultiPoint"; }
    }

    public static string GeneratorDescriptionMultiPoint
    {
      get { return "Generates random multipoint values with the specified number of points within the specified X and Y ranges."; }
    }

    public static string GeneratorNameMultiPolygon
    {
      get { return "MultiPolygon"; }
    }

    public static string GeneratorDescriptionMultiPolygon
    {
      get { return "Generates random multipolygon values with the specified number of polygons within the specified X and Y ranges."; }
    }

    public static string GeneratorNameYear
    {
      get { return "Year"; }
    }

    public static string GeneratorDescriptionYear
    {
      get { return "Generates random year values within the specified range."; }
    }

    public static string GeneratorNameBit
    {
      get { return "Bit"; }
    }

    public static string GeneratorDescriptionBit
    {
      get { return "Generates random bit values that fit the column width."; }
    }

    public static string GeneratorNameUnsignedBigint
    {
      get { return "Unsigned Big Integer"; }
    }

    public static string GeneratorDescriptionUnsignedBigint
    {
      get { return "Generates random unsigned big integer values within the specified range."; }
    }

    public static string GeneratorNameUnsignedSmallInt
    {
      get { return "Unsigned Small Integer"; }
    }

    public static string GeneratorDescriptionUnsignedSmallInt
    {
      get { return "Generates random unsigned small integer values within the specified range."; }
    }

    public static string GeneratorNameUnsignedTinyint
    {
      get { return "Unsigned Tiny Integer"; }
    }

    public static string GeneratorDescriptionUnsignedTinyint
    {
      get { return "Generates random unsigned tiny integer values within the specified range."; }
    }

    public static string GeneratorNameUnsignedInt
    {
      get { return "Unsigned Integer"; }
    }

    public static string GeneratorDescriptionUnsignedInt
    {
      get { return "Generates random unsigned integer values within the specified range."; }
    }

    public static string GeneratorNameUnsignedDecimal
    {
      get { return "Unsigned Decimal"; }
    }

    public static string GeneratorDescriptionUnsignedDecimal
    {
      get { return "Generates random unsigned decimal values that fit the column precision and scale."; }
    }

    public static string GeneratorNameUnsignedDouble
    {
      get { return "Unsigned Double"; }
    }

    public static string GeneratorDescriptionUnsignedDouble
    {
      get { return "Generates random unsigned double-precision floating-point values within the specified range."; }
    }

    public static string GeneratorNameUnsignedFloat
    {
      get { return "Unsigned Float"; }
    }

    public static string GeneratorDescriptionUnsignedFloat
    {
      get { return "Generates random unsigned floating-point values within the specified range."; }
    }

    public static string GeneratorNameSet
    {
      get { return "Set"; }
    }

    public static string GeneratorDescriptionSet
    {
      get { return "Generates values from the list of the ENUM or SET column."; }
    }

    public static string DataGenerationOptionName_UseCommitMode
    {
      get { return "Commit the transaction after every {0} rows"; }
    }

    public static string DataGenerationOptionName_LimitBulk
    {
      get { return "Limit the size of bulk inserts to {0} KB"; }
    }

    public static string WizardPageOptionsDescription
    {
      get { return "Set the options of the data population script."; }
    }

    public static string SqlQueryWelcomeMessage
    {
      get { return "-- Type a SELECT query; the values of its first column are used to fill the column."; }
    }
  }
}
