/*
 * Registers custom editors with the editor registry, one repository item class per editor. Each
 * class creates a fresh GUID string as its Id in its static constructor. The same constructor then
 * adds an EditorClassInfo that binds that Id to the editor control type, the repository item type,
 * a view info type, a painter instance and an accessibility type. EditorTypeName returns the same
 * Id, which is how an item is matched to its registration. The empty static Load method exists to
 * be called: touching it runs the static constructor, so registration is in place before the
 * editor is needed.
 */
using DevExpress.Accessibility;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using System;

using Devart.Shell.UI.Internal;

namespace Devart.Shell.UI.XtraEditors.Repository
{
  public class DRepositoryItemMemoEdit : RepositoryItemMemoEdit
  {
    /// <summary>
    /// A new value is generated on every process start, so the registered name is unique to this
    /// class within one run and differs between runs.
    /// </summary>
    public static readonly string Id;

    /// <summary>
    /// Id must be assigned before RegisterDEditor because the EditorClassInfo built there takes the
    /// Id's current value; swapping the two lines would register under null.
    /// </summary>
    static DRepositoryItemMemoEdit()
    {
      Id = Guid.NewGuid().ToString();
      RegisterDEditor();
    }

    /// <summary>
    /// Returning the generated Id ties every instance of this item to the DMemoEdit registration
    /// made below.
    /// </summary>
    public override string EditorTypeName
    {
      get { return Id; }
    }

    /// <summary>
    /// Does nothing itself; calling it forces the static constructor, and with it the registration,
    /// to run first.
    /// </summary>
    public static void Load() { }

    /// <summary>
    /// Called from the static constructor, which the runtime runs once per type.
    /// </summary>
    internal static void RegisterDEditor()
    {
      EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(Id, typeof(DMemoEdit), typeof(DRepositoryItemMemoEdit), typeof(MemoEditViewInfo),
        new MemoEditPainter(), true, EditImageIndexes.MemoEdit, typeof(MemoEditAccessible)));
    }
  }

  public class DRepositoryItemImageComboBoxEdit : RepositoryItemImageComboBox
  {
    public static readonly string Id;

    static DRepositoryItemImageComboBoxEdit()
    {
      Id = Guid.NewGuid().ToString();
      RegisterDEditor();
    }

    public override string EditorTypeName
    {
      get { return Id; }
    }

    public static void Load() { }

    internal static void RegisterDEditor()
    {
      // The image combo box registration reuses the plain combo box accessibility type.
      EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(Id, typeof(DImageComboBoxEdit), typeof(DRepositoryItemImageComboBoxEdit), typeof(ImageComboBoxEditViewInfo),
        new ImageComboBoxEditPainter(), true, EditImageIndexes.ImageComboBoxEdit, typeof(ComboBoxEditAccessible)));
    }
  }

  public class DRepositoryItemComboBoxEdit : RepositoryItemComboBox
  {
    public static readonly string Id;

    static DRepositoryItemComboBoxEdit()
    {
      Id = Guid.NewGuid().ToString();
      RegisterDEditor();
    }

    public override string EditorTypeName
    {
      get { return Id; }
    }

    public static void Load() { }

    internal static void RegisterDEditor()
    {
      // Pairs ComboBoxViewInfo with the generic ButtonEditPainter.
      EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(Id, typeof(DComboBoxEdit), typeof(DRepositoryItemComboBoxEdit), typeof(ComboBoxViewInfo),
        new ButtonEditPainter(), true, EditImageIndexes.ComboBoxEdit, typeof(ComboBoxEditAccessible)));
    }
  }

  public class DRepositoryItemButtonEdit : RepositoryItemButtonEdit
  {
    public static readonly string Id;

    static DRepositoryItemButtonEdit()
    {
      Id = Guid.NewGuid().ToString();
      RegisterDEditor();
    }

    public override string EditorTypeName
    {
      get { return Id; }
    }

    public static void Load() { }

    internal static void RegisterDEditor()
    {
      EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(Id, typeof(DButtonEdit), typeof(DRepositoryItemButtonEdit), typeof(ButtonEditViewInfo),
        new ButtonEditPainter(), true, EditImageIndexes.ButtonEdit, typeof(ButtonEditAccessible)));
    }
  }

  public class DRepositoryItemCheckEdit : RepositoryItemCheckEdit
  {
    public static readonly string Id;

    static DRepositoryItemCheckEdit()
    {
      Id = Guid.NewGuid().ToString();
      RegisterDEditor();
    }

    public override string EditorTypeName
    {
      get { return Id; }
    }

    public bool AllowToggleGrayed { get; set; }

    public static void Load() { }

    internal static void RegisterDEditor()
    {
      EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(Id, typeof(DCheckEdit), typeof(DRepositoryItemCheckEdit), typeof(CheckEditViewInfo),
        new CheckEditPainter(), true, EditImageIndexes.CheckEdit, typeof(CheckEditAccessible)));
    }
  }

  public class DRepositoryItemMRUEdit : RepositoryItemMRUEdit
  {
    public static readonly string Id;

    static DRepositoryItemMRUEdit()
    {
      Id = Guid.NewGuid().ToString();
      RegisterDEditor();
    }

    public override string EditorTypeName
    {
      get { return Id; }
    }

    public static void Load() { }

    internal static void RegisterDEditor()
    {
      // The MRU editor gets PopupEditAccessible as its accessibility type.
      EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(Id, typeof(DMRUEdit), typeof(DRepositoryItemMRUEdit), typeof(MRUEditViewInfo),
        new ButtonEditPainter(), true, EditImageIndexes.MRUEdit, typeof(PopupEditAccessible)));
    }
  }

  /// <summary>
  /// Derives from DRepositoryItemTextEdit yet declares its own Id and static constructor, so it
  /// hides the base Id and registers DPasswordEdit under a separate name. Calling this class's Load
  /// runs only this class's static constructor.
  /// </summary>
  public class DRepositoryItemPasswordEdit : DRepositoryItemTextEdit
  {
    public static readonly string Id;

    static DRepositoryItemPasswordEdit()
    {
      Id = Guid.NewGuid().ToString();
      RegisterDEditor();
    }

    public DRepositoryItemPasswordEdit()
    {
      // Masks typed characters with the system password character in every instance.
      UseSystemPasswordChar = true;
    }

    public override string EditorTypeName
    {
      get { return Id; }
    }

    public static void Load() { }

    internal static void RegisterDEditor()
    {
      EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(Id, typeof(DPasswordEdit), typeof(DRepositoryItemPasswordEdit), typeof(TextEditViewInfo),
        new TextEditPainter(), true, EditImageIndexes.TextEdit, typeof(TextEditAccessible)));
    }

    /// <summary>
    /// Only a DPasswordEdit owner whose HideTextFromScreenReader returns false gets the real
    /// formatted text. A null owner, any other owner type or a true result yields a fixed
    /// placeholder of 15 carriage returns, so neither the value's characters nor its length reach
    /// the display text.
    /// </summary>
    public override string GetDisplayText(FormatInfo format, object editValue)
    {
      if (OwnerEdit is DPasswordEdit ownerEdit && !ownerEdit.HideTextFromScreenReader())
        return base.GetDisplayText(format, editValue);

      return "\r\r\r\r\r\r\r\r\r\r\r\r\r\r\r";
    }
  }

  public class DRepositoryItemSpinEdit : RepositoryItemSpinEdit
  {
    public static readonly string Id;

    static DRepositoryItemSpinEdit()
    {
      Id = Guid.NewGuid().ToString();
      RegisterDEditor();
    }

    public override string EditorTypeName
    {
      get { return Id; }
    }

    public static void Load() { }

    internal static void RegisterDEditor()
    {
      EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(Id, typeof(DSpinEdit), typeof(DRepositoryItemSpinEdit), typeof(BaseSpinEditViewInfo),
        new ButtonEditPainter(), true, EditImageIndexes.SpinEdit, typeof(BaseSpinEditAccessible)));
    }
  }

  /// <summary>
  /// Base class of the password item; its own registration pairs DTextEdit with TextEditViewInfo
  /// and TextEditPainter.
  /// </summary>
  public class DRepositoryItemTextEdit : RepositoryItemTextEdit
  {
    public static readonly string Id;

    static DRepositoryItemTextEdit()
    {
      Id = Guid.NewGuid().ToString();
      RegisterDEditor();
    }

    public override string EditorTypeName
    {
      get { return Id; }
    }

    public static void Load() { }

    internal static void RegisterDEditor()
    {
      EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(Id, typeof(DTextEdit), typeof(DRepositoryItemTextEdit), typeof(TextEditViewInfo),
        new TextEditPainter(), true, EditImageIndexes.TextEdit, typeof(TextEditAccessible)));
    }
  }

  public class DRepositoryItemTimeEdit : RepositoryItemTimeEdit
  {
    public static readonly string Id;

    static DRepositoryItemTimeEdit()
    {
      Id = Guid.NewGuid().ToString();
      RegisterDEditor();
    }

    public override string EditorTypeName
    {
      get { return Id; }
    }

    public static void Load() { }

    internal static void RegisterDEditor()
    {
      // The time editor shares BaseSpinEditAccessible with the spin editor and is drawn by
      // ButtonEditPainter.
      EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(Id, typeof(DTimeEdit), typeof(DRepositoryItemTimeEdit), typeof(TimeEditViewInfo),
        new ButtonEditPainter(), true, EditImageIndexes.TimeEdit, typeof(BaseSpinEditAccessible)));
    }
  }

  public class DRepositoryItemProgressBar : RepositoryItemProgressBar
  {
    public static readonly string Id;

    static DRepositoryItemProgressBar()
    {
      Id = Guid.NewGuid().ToString();
      RegisterDEditor();
    }

    public override string EditorTypeName
    {
      get { return Id; }
    }

    /// <summary>
    /// Makes the protected ConvertValue callable from outside, returning its integer result for the
    /// given edit value.
    /// </summary>
    public int GetValue(object value)
    {
      return ConvertValue(value);
    }

    public static void Load() { }

    internal static void RegisterDEditor()
    {
      EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(Id, typeof(DProgressBarControl), typeof(DRepositoryItemProgressBar), typeof(ViewInfo.ProgressBarControlViewInfo),
        new ProgressBarPainter(), true, EditImageIndexes.ProgressBarControl, typeof(ProgressBarAccessible)));
    }
  }

  public class DRepositoryItemToggleSwitch : RepositoryItemToggleSwitch
  {
    public static readonly string Id;

    static DRepositoryItemToggleSwitch()
    {
      Id = Guid.NewGuid().ToString();
      RegisterDEditor();
    }

    public override string EditorTypeName
    {
      get { return Id; }
    }

    public static void Load() { }

    internal static void RegisterDEditor()
    {
      // The toggle switch pairs the custom DToggleSwitchViewInfo with the stock
      // ToggleSwitchPainter.
      EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(Id, typeof(DToggleSwitch), typeof(DRepositoryItemToggleSwitch), typeof(ViewInfo.DToggleSwitchViewInfo),
        new ToggleSwitchPainter(), true, EditImageIndexes.ToggleSwitch, typeof(ToggleSwitchAccessible)));
    }
  }
}
