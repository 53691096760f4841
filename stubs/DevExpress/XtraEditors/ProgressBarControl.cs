// Stand-in for DevExpress.XtraEditors.ProgressBarControl (DevExpress is not served): a WinForms progress bar whose range comes from its Properties.
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
  public partial class ProgressBarControl : ProgressBar
  {
    private readonly RepositoryItemProgressBar properties;

    public ProgressBarControl()
    {
      properties = RepositoryItem.Create(this, EditorTypeName, () => new RepositoryItemProgressBar());
      properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
      OnPropertiesChanged();
    }

    public virtual string EditorTypeName
    {
      get { return "ProgressBarControl"; }
    }

    public RepositoryItemProgressBar Properties
    {
      get { return properties; }
    }

    protected virtual void OnPropertiesChanged()
    {
      Minimum = properties.Minimum;
      Maximum = properties.Maximum;
    }
  }
}
