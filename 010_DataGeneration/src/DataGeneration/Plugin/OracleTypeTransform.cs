namespace Devart.SytaTor.DataGeneration.Oracle.Options
{
  internal class OracleTypeTransform
  {
    private readonly OracleDecimalGeneratorOptions options;

    public OracleTypeTransform(OracleDecimalGeneratorOptions options)
    {
      this.options = options;
    }

    public void TransformSuggestedType(DgColumnType columnType, out int precision, out int scale)
    {
      PrecisionScaleHelper.GetPrecisionScale(columnType ?? options.ColumnType, out precision, out scale);
    }
  }
}
