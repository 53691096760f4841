namespace Devart.SytaTor
{
  public enum ScriptAction
  {
    Create,
    Alter,
    Drop
  }
}
