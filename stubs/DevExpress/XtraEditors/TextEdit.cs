// Stand-in for DevExpress.XtraEditors.TextEdit (DevExpress is not served): a WinForms text box whose border, read-only state, password character and length come from its Properties.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
  public partial class TextEdit : TextBox, BaseEdit
  {
    private readonly RepositoryItemTextEdit properties;

    public TextEdit()
    {
      properties = RepositoryItem.Create(this, EditorTypeName, CreateProperties);
      properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
      OnPropertiesChanged();
    }

    public virtual string EditorTypeName
    {
      get { return "TextEdit"; }
    }

    public RepositoryItemTextEdit Properties
    {
      get { return properties; }
    }

    public virtual object EditValue
    {
      get { return Text; }
      set { Text = value == null ? string.Empty : value.ToString(); }
    }

    public new BorderStyles BorderStyle
    {
      get { return properties.BorderStyle; }
      set { properties.BorderStyle = value; }
    }

    public virtual Size CalcBestSize()
    {
      Size text = TextRenderer.MeasureText(string.IsNullOrEmpty(Text) ? " " : Text, Font);
      int border = properties.BorderStyle == BorderStyles.NoBorder ? 0 : 4;
      return new Size(text.Width + border + 4, Math.Max(PreferredHeight, text.Height + border));
    }

    protected virtual RepositoryItemTextEdit CreateProperties()
    {
      return new RepositoryItemTextEdit();
    }

    protected virtual TextBoxMaskBox CreateMaskBoxInstance()
    {
      return new TextBoxMaskBox(this);
    }

    protected virtual void ParseEditorValue()
    {
    }

    protected virtual void OnPropertiesChanged()
    {
      base.BorderStyle = properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
      if (properties.ReadOnly)
        ReadOnly = true;
      UseSystemPasswordChar = properties.UseSystemPasswordChar;
      MaxLength = properties.MaxLength > 0 ? properties.MaxLength : 32767;
      SetStyle(ControlStyles.Selectable, properties.AllowFocused);
      if (!properties.AllowFocused)
        TabStop = false;
    }

    protected override void OnTextChanged(EventArgs e)
    {
      ParseEditorValue();
      base.OnTextChanged(e);
      properties.RaiseEditValueChanged();
    }
  }
}
