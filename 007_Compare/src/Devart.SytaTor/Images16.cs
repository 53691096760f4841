namespace Devart.SytaTor
{
  public enum Images16
  {
    comparison_datafolder = 1800,
    connection_database = 1801,
    copyitems16_datasync = 1802,
    datatools_comparehighlighted = 1803,
    datatools_comparevaluesHS = 1804,
    datatools_delete = 1805,
    datatools_insert = 1806,
    datatools_update = 1807,
    datatools_upsert = 1808,
    dbschema_comparisonHS = 1809,
    dbschema_sqlcolor = 1810,
    layout32 = 1811,
    objectSrc_branchHS = 1812
  }
}
