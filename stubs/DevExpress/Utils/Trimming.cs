// Stand-in for DevExpress.Utils.Trimming (DevExpress is not served): how text that does not fit is cut.
namespace DevExpress.Utils
{
  public enum Trimming
  {
    Default,
    None,
    Character,
    Word,
    EllipsisCharacter,
    EllipsisWord,
    EllipsisPath
  }
}
