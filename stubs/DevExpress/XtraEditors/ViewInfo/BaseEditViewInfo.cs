// Stand-in for DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo (DevExpress is not served): an editor's settings, value, display text, look and error-icon bounds.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
  public partial class BaseEditViewInfo : BaseStyleControlViewInfo
  {
    private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
    private readonly AppearanceObject paintAppearance = new AppearanceObject();
    private object editValue;
    private string displayText;

    public BaseEditViewInfo(RepositoryItem item) : base(null)
    {
      Item = item;
    }

    public RepositoryItem Item { get; private set; }

    public new AppearanceObject PaintAppearance
    {
      get { return paintAppearance; }
    }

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

    public virtual string DisplayText
    {
      get { return displayText ?? Convert.ToString(EditValue); }
    }

    public void SetDisplayText(string text)
    {
      displayText = text;
    }

    public Size CalcBestFit(Graphics g)
    {
      return TextRenderer.MeasureText(g, DisplayText, paintAppearance.Font ?? Control.DefaultFont);
    }

    protected virtual void OnEditValueChanged()
    {
    }
  }
}
