// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemTextEdit (DevExpress is not served): text editor settings (mask, password character, length, the prompt shown while empty).
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItemTextEdit : RepositoryItem
  {
    private readonly MaskProperties mask = new MaskProperties();
    private bool useSystemPasswordChar;
    private int maxLength;

    public MaskProperties Mask
    {
      get { return mask; }
    }

    public new TextEdit OwnerEdit
    {
      get { return base.OwnerEdit as TextEdit; }
    }

    public string EditMask
    {
      get { return mask.EditMask; }
      set { mask.EditMask = value; }
    }

    public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;

    public bool ValidateOnEnterKey { get; set; }

    public string NullValuePrompt { get; set; }

    public bool NullValuePromptShowForEmptyValue { get; set; }

    public bool UseSystemPasswordChar
    {
      get { return useSystemPasswordChar; }
      set { Set(ref useSystemPasswordChar, value); }
    }

    public int MaxLength
    {
      get { return maxLength; }
      set { Set(ref maxLength, value); }
    }
  }
}
