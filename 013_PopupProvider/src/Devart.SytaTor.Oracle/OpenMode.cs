namespace Devart.SytaTor.Oracle
{
  internal enum OpenMode
  {
    Alert,
    Pipe
  }
}
