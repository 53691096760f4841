namespace Devart.SytaTor.DataGeneration.MySql
{
  public static class MySqlDxDataUtils
  {
    public static long ToInt64(byte[] value)
    {
      long result = 0;
      if (value == null)
        return result;

      foreach (byte b in value)
        result = (result << 8) | b;
      return result;
    }
  }
}
