// Stand-in for DevExpress.XtraEditors.LabelControl (DevExpress is not served): whether an ampersand marks a mnemonic.
namespace DevExpress.XtraEditors
{
  public partial class LabelControl
  {
    public bool UseMnemonic { get; set; } = true;
  }
}
