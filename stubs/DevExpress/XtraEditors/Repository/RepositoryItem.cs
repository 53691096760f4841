// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItem (DevExpress is not served): the settings behind an editor's Properties, taken from the editor registration by the editor's type name, raising EditValueChanged at once or buffered.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;

namespace DevExpress.XtraEditors.Repository
{
  public partial class RepositoryItem : ISupportInitialize, IComponent
  {
    private bool readOnly;
    private bool autoHeight = true;
    private bool allowFocused = true;
    private BorderStyles borderStyle;
    private Timer bufferTimer;

    public event EventHandler PropertiesChanged;

    public event EventHandler EditValueChanged;

    public Control OwnerEdit { get; private set; }

    public string Name { get; set; } = string.Empty;

    public virtual string EditorTypeName
    {
      get { return string.Empty; }
    }

    public bool ReadOnly
    {
      get { return readOnly; }
      set { Set(ref readOnly, value); }
    }

    public string NullText { get; set; } = string.Empty;

    public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }

    public int EditValueChangedFiringDelay { get; set; } = 500;

    public bool AutoHeight
    {
      get { return autoHeight; }
      set { Set(ref autoHeight, value); }
    }

    public bool AllowFocused
    {
      get { return allowFocused; }
      set { Set(ref allowFocused, value); }
    }

    public BorderStyles BorderStyle
    {
      get { return borderStyle; }
      set { Set(ref borderStyle, value); }
    }

    public FormatInfo DisplayFormat { get; } = new FormatInfo();

    public virtual string GetDisplayText(FormatInfo format, object editValue)
    {
      return editValue == null ? string.Empty : editValue.ToString();
    }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }

    protected virtual void OnOwnerEditChanged()
    {
    }

    internal void RaiseEditValueChanged()
    {
      if (EditValueChangedFiringMode != EditValueChangedFiringMode.Buffered)
      {
        EditValueChanged?.Invoke(OwnerEdit, EventArgs.Empty);
        return;
      }
      if (bufferTimer == null)
      {
        bufferTimer = new Timer();
        bufferTimer.Tick += OnBufferTimerTick;
      }
      bufferTimer.Stop();
      bufferTimer.Interval = Math.Max(1, EditValueChangedFiringDelay);
      bufferTimer.Start();
    }

    private void OnBufferTimerTick(object sender, EventArgs e)
    {
      bufferTimer.Stop();
      EditValueChanged?.Invoke(OwnerEdit, EventArgs.Empty);
    }

    protected void Set<T>(ref T field, T value)
    {
      field = value;
      OnPropertiesChanged();
    }

    protected void OnPropertiesChanged()
    {
      PropertiesChanged?.Invoke(this, EventArgs.Empty);
    }

    internal static T Create<T>(Control owner, string editorTypeName, Func<T> createDefault) where T : RepositoryItem
    {
      return Create(owner, string.IsNullOrEmpty(editorTypeName) ? null : EditorRegistrationInfo.Default.Editors[editorTypeName], createDefault);
    }
  }
}
