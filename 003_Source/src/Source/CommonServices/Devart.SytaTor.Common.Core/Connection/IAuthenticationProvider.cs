namespace Devart.SytaTor
{
  public interface IAuthenticationProvider
  {
  }
}
