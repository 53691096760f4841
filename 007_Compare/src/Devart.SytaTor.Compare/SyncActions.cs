namespace Devart.SytaTor.Compare
{
  [System.Flags]
  public enum SyncActions
  {
    None,
    Create = 1,
    Update = 2,
    Delete = 4,
    Skip = None
  }
}
