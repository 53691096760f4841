namespace Devart.SytaTor.VersionControl
{
  public static class VersionControlSR
  {
    public static string HeadRevisionComboboxItem { get { return "Head"; } }
    public static string SelectRevisionComboboxItem { get { return "Select revision..."; } }
    public static string SpecifiedVersionControlSystemIsNotSupported { get { return "The specified version control system is not supported."; } }
  }
}
