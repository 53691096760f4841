namespace Devart.SytaTor.SchemaTools
{
  public enum ErrorHandlingMode
  {
    Stop,
    Ignore
  }
}
