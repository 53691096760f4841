namespace Devart.SytaTor.Compare
{
  public enum StatementType
  {
    Insert,
    Update,
    Delete,
    Commit
  }
}
