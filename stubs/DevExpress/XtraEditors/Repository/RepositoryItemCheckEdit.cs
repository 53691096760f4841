// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit (DevExpress is not served): the caption, auto width and grayed state of a CheckEdit.
namespace DevExpress.XtraEditors.Repository
{
  public partial class RepositoryItemCheckEdit : RepositoryItem
  {
    private string caption;
    private bool autoWidth;
    private bool allowGrayed;

    public string Caption
    {
      get { return OwnerEdit != null ? OwnerEdit.Text : caption; }
      set
      {
        caption = value;
        if (OwnerEdit != null)
          OwnerEdit.Text = value;
        OnPropertiesChanged();
      }
    }

    public bool AutoWidth
    {
      get { return autoWidth; }
      set { Set(ref autoWidth, value); }
    }

    public bool AllowGrayed
    {
      get { return allowGrayed; }
      set { Set(ref allowGrayed, value); }
    }

    public DevExpress.Utils.DefaultBoolean AllowHtmlDraw { get; set; }

    public DevExpress.XtraEditors.Controls.CheckStyles CheckStyle { get; set; }

    public int RadioGroupIndex { get; set; } = -1;
  }
}
