namespace Devart.SytaTor.Compare
{
  public enum GetFullNamePurpose
  {
    DisplayName,
    CompareObjectsList
  }
}
