namespace Devart.SytaTor
{
  public static partial class CompareRes
  {
    public static string SourceTargetControl_btCopyTargetToSource_Text
    {
      get { return "Copy"; }
    }

    public static string SourceTargetControl_btCopySourceToTarget_Text
    {
      get { return "Copy"; }
    }
  }
}
