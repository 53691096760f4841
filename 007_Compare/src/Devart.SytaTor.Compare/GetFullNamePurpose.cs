namespace Devart.SytaTor.Compare
{
  public enum GetFullNamePurpose
  {
    Display,
    DisplayName,
    CompareObjectsList,
    NonQuotedForEditor
  }
}
