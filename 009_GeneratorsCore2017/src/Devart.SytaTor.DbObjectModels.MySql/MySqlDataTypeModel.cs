using System.Collections.Generic;

namespace Devart.SytaTor.DbObjectModels.MySql
{
  public class MySqlDataTypeModel : DbObjectModel
  {
    public MySqlDataTypeModel(string name, ILocation location)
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

    public List<string> EnumValues { get; set; }

    public bool IsUnsigned { get; set; }

    public bool IsZerofill { get; set; }

    public bool IsBinary { get; set; }
  }
}
