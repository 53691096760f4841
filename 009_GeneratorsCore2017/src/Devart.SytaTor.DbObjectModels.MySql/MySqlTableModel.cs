using System;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DbObjectModels.MySql
{
  public class MySqlTableModel : DbObjectModel
  {
    public MySqlTableModel(IObjectModelName name, ILocation location)
      : base(name, location)
    {
    }

    public override DbObjectType Type
    {
      get { return DbObjectType.Table; }
    }

    public string Engine { get; set; }

    public decimal AutoIncrement { get; set; }

    public decimal AverageRowLength { get; set; }

    public string Collation { get; set; }

    public string Charset { get; set; }

    public RowFormatType RowFormat { get; set; }

    public DateTime CreateDate { get; set; }

    public DateTime ModifyDate { get; set; }

    public string Comment { get; set; }

    public bool IsPartitioned { get; set; }

    public uint MinRows { get; set; }

    public uint MaxRows { get; set; }

    public bool? IsPackKeys { get; set; }

    public bool IsChecksum { get; set; }

    public bool IsDelayKeyWrite { get; set; }

    public bool IsPageChecksum { get; set; }

    public bool IsTransactional { get; set; }

    public string PageCompression { get; set; }

    public bool Encrypted { get; set; }

    public bool? EnablePersistentStatistics { get; set; }

    public bool? AutoRecalculateStatistics { get; set; }

    public int? NumberIndexPagesToSample { get; set; }

    public string TableType { get; set; }

    public string JdbcTableName { get; set; }

    public string JsonFileName { get; set; }

    public int? BlockSize { get; set; }

    public bool IsIetfQuotes { get; set; }
  }
}
