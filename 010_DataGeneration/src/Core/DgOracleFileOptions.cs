using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Oracle.Options
{
  /// <summary>
  /// Provides options available for Oracle-specified data generation into <b>textual files</b>.
  /// </summary>
  [System.Serializable]
  public class OracleTextFileGeneratorOptions : TextFileGeneratorOptions
  {

    /// <summary>
    /// Initializes a new instance of the <see cref="OracleTextFileGeneratorOptions"/> class.
    /// </summary>
    public OracleTextFileGeneratorOptions()
        : this(null, null)
    {
    }

    public OracleTextFileGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }
    protected override int GetMaxStringAllowedLenght(DgColumn column)
    {
      if (column == null)
        return 99999;
      if (column.DataType.Name.Equals("LONG", System.StringComparison.InvariantCultureIgnoreCase) ||
          column.DataType.Name.Equals("LONG RAW", System.StringComparison.InvariantCultureIgnoreCase))
      {
        return 32760;
      }
      if (column.DataType.Length != 0)
      {
        if (99999 < column.DataType.Length)
          return 99999;
        return column.DataType.Length;
      }
      return 99999;
    }
  }
}
