// Stand-in for DevExpress.Utils.Text.Internal.StringBlock (DevExpress is not served): a run of formatted text, possibly a link.
namespace DevExpress.Utils.Text.Internal
{
  public class StringBlock
  {
    public string Text { get; set; }

    public string Link { get; set; }
  }
}
