// Stand-in for DevExpress.Utils.TextOptions (DevExpress is not served): alignment and trimming of an appearance's text.
namespace DevExpress.Utils
{
  public partial class TextOptions
  {
    public HorzAlignment HAlignment { get; set; }

    public VertAlignment VAlignment { get; set; }

    public Trimming Trimming { get; set; }

    public WordWrap WordWrap { get; set; }
  }
}
