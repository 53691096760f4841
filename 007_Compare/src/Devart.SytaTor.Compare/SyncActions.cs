namespace Devart.SytaTor.Compare
{
  public enum SyncActions
  {
    None,
    Create,
    Update,
    Delete,
    Skip = None
  }
}
