// Stand-in for DevExpress.XtraGrid.Columns.OptionsColumn (DevExpress is not served): what users may do with a column.
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Columns
{
  public partial class OptionsColumn
  {
    public bool AllowEdit { get; set; } = true;

    public bool ReadOnly { get; set; }

    public bool AllowSize { get; set; } = true;

    public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;

    public bool ShowInCustomizationForm { get; set; } = true;

    public bool FixedWidth { get; set; }

    public bool AllowFocus { get; set; } = true;

    public bool ShowCaption { get; set; } = true;
  }
}
