namespace Devart.SytaTor
{
  public static partial class DbStringsRes
  {
    public static string ArgFileFilter
    {
      get { return "Text files (*.txt)|*.txt|All files (*.*)|*.*"; }
    }

    public static string BinaryFileFilter
    {
      get { return "Backup files (*.bak)|*.bak|All files (*.*)|*.*"; }
    }
  }
}
