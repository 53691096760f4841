namespace Devart.SytaTor.Compare
{
  public enum ResetMapType
  {
    None,
    Common,
    BestMatches,
    LikeDBMS,
    Refresh,
    ReCreate
  }
}
