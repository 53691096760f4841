namespace Devart.SytaTor.SchemaTools
{
  public static class ProviderSR
  {
    public static string ZipPassword_Text
    {
      get { return "The file '{0}' is protected with a password. Enter the password:"; }
    }

    public static string ZipPassword_Caption
    {
      get { return "Password"; }
    }

    public static string ZipPassword_Warning
    {
      get { return "The password is wrong."; }
    }
  }
}
