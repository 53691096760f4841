namespace Devart.SytaTor
{
  public interface ILobData
  {
  }
}
