namespace Devart.SytaTor.DeclarationRepository
{
  public enum DeclarationPriority
  {
    Lowest,
    Low,
    Normal,
    High,
    Highest
  }
}
