// Stand-in for DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo (DevExpress is not served): an editor's settings, value, look and error-icon bounds.
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
  public class BaseEditViewInfo
  {
    private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
    private object editValue;

    public BaseEditViewInfo(RepositoryItem item)
    {
      Item = item;
    }

    public RepositoryItem Item { get; private set; }

    public UserLookAndFeel LookAndFeel
    {
      get { return lookAndFeel; }
    }

    public bool IsPrinting
    {
      get { return false; }
    }

    public Rectangle ErrorIconBounds
    {
      get { return Rectangle.Empty; }
    }

    public object EditValue
    {
      get { return editValue; }
      set
      {
        if (Equals(editValue, value))
          return;
        editValue = value;
        OnEditValueChanged();
      }
    }

    protected virtual void OnEditValueChanged()
    {
    }
  }
}
