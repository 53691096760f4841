namespace Devart.Shell
{
  public static class Glyph
  {
    public const int ArrowDown = 1837;
  }
}
