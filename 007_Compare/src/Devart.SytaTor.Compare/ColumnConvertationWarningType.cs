namespace Devart.SytaTor.Compare
{
  public enum ColumnConvertationWarningType
  {
    None
  }
}
