namespace Devart.Shell
{
  public interface IListCommandLoadParams
  {
    string[] Items { get; set; }
  }
}
