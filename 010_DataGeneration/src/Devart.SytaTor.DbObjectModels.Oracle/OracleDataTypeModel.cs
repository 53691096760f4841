using System;
using System.Linq;

namespace Devart.SytaTor.DbObjectModels.Oracle
{
  public class OracleDataTypeModel : DbObjectModel
  {
    private static readonly string[] stringTypes = { "CHAR", "NCHAR", "VARCHAR", "VARCHAR2", "NVARCHAR2" };

    public OracleDataTypeModel(string name, ILocation location)
      : base(null, location)
    {
      Name = name;
    }

    public override DbObjectType Type
    {
      get { return DbObjectType.DataType; }
    }

    public int? Precision { get; set; }

    public int? Scale { get; set; }

    public int? Length { get; set; }

    public bool IsString
    {
      get { return stringTypes.Contains(Name, StringComparer.OrdinalIgnoreCase); }
    }
  }
}
