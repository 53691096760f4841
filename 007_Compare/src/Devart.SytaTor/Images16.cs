namespace Devart.SytaTor
{
  public enum Images16
  {
    comparison_datafolder = 1800,
    connection_database,
    copyitems16_datasync,
    datatools_comparehighlighted,
    datatools_comparevaluesHS,
    datatools_delete,
    datatools_insert,
    datatools_update,
    datatools_upsert,
    dbschema_comparisonHS,
    dbschema_sqlcolor,
    layout32,
    objectSrc_branchHS
  }
}
