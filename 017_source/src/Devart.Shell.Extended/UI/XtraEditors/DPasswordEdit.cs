/*
 * A password text editor, registered under its own repository item type, that records whether its
 * current EditValue came from a direct outside assignment. A nesting counter is raised while the
 * value is parsed and while the mask box reports a text change. The EditValue setter reads that
 * counter to tell such assignments apart from ones made during either step.
 */
using System;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;

using Devart.Shell.UI.XtraEditors.Repository;

namespace Devart.Shell.UI.XtraEditors
{
  public class DPasswordEdit
    : DTextEdit
  {
    static DPasswordEdit()
    {
      DRepositoryItemPasswordEdit.Load();
    }

    public override string EditorTypeName
    {
      get { return DRepositoryItemPasswordEdit.Id; }
    }

    public override object EditValue
    {
      get { return base.EditValue; }
      set
      {
        // The flag is true only for a non-null value set while no parse or text-change
        // notification is running. A null or nested assignment clears it; for example, a handler
        // that sets EditValue from EditTextChanged runs at level 1 and gets false.
        this.IsEditValueAssigning = value != null && this.UpdateLevel == 0;
        base.EditValue = value;
      }
    }

    protected override void ParseEditorValue()
    {
      if (this.IsEditValueAssigning)
        base.ParseEditorValue();
      else
      {
        // Raising the level makes any EditValue write done by the base parse count as nested, so
        // it clears the flag.
        this.UpdateLevel++;
        base.ParseEditorValue();
        this.UpdateLevel--;
      }
    }

    internal bool IsEditValueAssigning
    {
      get { return this.isEditValueAssigning; }
      private set { this.isEditValueAssigning = value; }
    }

    private int UpdateLevel
    {
      get { return this.updateLevel; }
      set { this.updateLevel = value; }
    }

    /// <inheritdoc />
    protected override TextBoxMaskBox CreateMaskBoxInstance()
    {
      return new DTextBoxMaskBox(this);
    }

    private bool isEditValueAssigning;

    private int updateLevel;

    private class DTextBoxMaskBox
      : TextBoxMaskBox
    {
      public DTextBoxMaskBox(DPasswordEdit owner)
        : base(owner)
      {
      }

      /// <inheritdoc />
      protected override void RaiseEditTextChanged(EventArgs e)
      {
        var ownerEdit = (DPasswordEdit)this.OwnerEdit;
        // The owner's text-changed notification is wrapped in the same counter, so values written
        // back from typed text are not reported as direct assignments.
        ownerEdit.UpdateLevel++;
        base.RaiseEditTextChanged(e);
        ownerEdit.UpdateLevel--;
      }
    }
  }
}
