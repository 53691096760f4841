using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace Devart.Shell.Controls
{
  public class ComboBoxWithActiveItem : ComboBoxEdit
  {
    private object lastValue;

    public event EventHandler<ActiveItemPressedEventArgs> ActiveItemPressed;

    public override string EditorTypeName
    {
      get { return "ComboBoxWithActiveItem"; }
    }

    public new RepositoryItemComboBoxWithActiveItem Properties
    {
      get { return (RepositoryItemComboBoxWithActiveItem)base.Properties; }
    }

    public bool CanBeEmpty { get; set; } = true;

    public bool ForceRefresh { get; set; }

    public bool Initialized
    {
      get { return Properties.Initialized; }
      set { Properties.Initialized = value; }
    }

    public Func<bool, ICollection> ObjectsGetter { get; set; }

    public new object EditValue
    {
      get { return base.EditValue; }
      set
      {
        if (value != null && DropDownStyle == ComboBoxStyle.DropDownList && !Items.Contains(value))
          Items.Add(value);
        base.EditValue = value;
        RaiseEditValueChanged();
      }
    }

    public void SetValue(object value)
    {
      LoadItems();
      EditValue = value;
    }

    public void LoadItems()
    {
      if (ObjectsGetter == null || Initialized && !ForceRefresh)
        return;
      object value = EditValue;
      Items.Clear();
      foreach (object item in ObjectsGetter(ForceRefresh))
        Items.Add(item);
      if (Properties.ActiveItem != null)
        Items.Add(Properties.ActiveItem);
      Initialized = true;
      if (value != null && Items.Contains(value))
        SelectedItem = value;
      else if (!CanBeEmpty && Items.Count > 0 && !Equals(Items[0], Properties.ActiveItem))
        SelectedIndex = 0;
    }

    protected override RepositoryItemComboBox CreateProperties()
    {
      return new RepositoryItemComboBoxWithActiveItem();
    }

    protected override void OnDropDown(EventArgs e)
    {
      LoadItems();
      base.OnDropDown(e);
    }

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
      if (Properties.ActiveItem != null && Equals(SelectedItem, Properties.ActiveItem))
      {
        SelectedItem = lastValue;
        ActiveItemPressed?.Invoke(this, new ActiveItemPressedEventArgs(Properties.ActiveItem));
        return;
      }
      lastValue = SelectedItem;
      base.OnSelectedIndexChanged(e);
    }
  }
}
