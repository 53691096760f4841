namespace Devart.Shell
{
  public static partial class GlossaryRes
  {
    public static string Error
    {
      get { return "Error"; }
    }

    public static string Insert
    {
      get { return "Insert"; }
    }

    public static string Delete
    {
      get { return "Delete"; }
    }

    public static string Update
    {
      get { return "Update"; }
    }
  }
}
