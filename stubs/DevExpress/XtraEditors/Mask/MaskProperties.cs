// Stand-in for DevExpress.XtraEditors.Mask.MaskProperties (DevExpress is not served): an editor's input mask settings.
namespace DevExpress.XtraEditors.Mask
{
  public class MaskProperties
  {
    public string EditMask { get; set; }

    public MaskType MaskType { get; set; }

    public bool ShowPlaceHolders { get; set; }

    public bool UseMaskAsDisplayFormat { get; set; }
  }
}
