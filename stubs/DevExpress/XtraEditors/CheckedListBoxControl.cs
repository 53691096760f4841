// Stand-in for DevExpress.XtraEditors.CheckedListBoxControl (DevExpress is not served): a WinForms checked list box of value items, raising ItemCheck after the check state changed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
  public class CheckedListBoxControl : BaseCheckedListBoxControl, ISupportInitialize
  {
    private readonly CheckedListBoxItemCollection items;
    private int raiseLock;

    public CheckedListBoxControl()
    {
      items = new CheckedListBoxItemCollection(this);
    }

    public new event Controls.ItemCheckEventHandler ItemCheck;

    public override CheckedListBoxItemCollection Items
    {
      get { return items; }
    }

    public SortOrder SortOrder
    {
      get { return Sorted ? SortOrder.Ascending : SortOrder.None; }
      set { Sorted = value == SortOrder.Ascending; }
    }

    public new void SetItemChecked(int index, bool value)
    {
      raiseLock++;
      try
      {
        base.SetItemChecked(index, value);
      }
      finally
      {
        raiseLock--;
      }
      RaiseItemCheck(index);
    }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }

    protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
    {
      base.OnItemCheck(ice);
      if (raiseLock == 0 && IsHandleCreated)
      {
        int index = ice.Index;
        BeginInvoke(new Action(() => RaiseItemCheck(index)));
      }
    }

    private void RaiseItemCheck(int index)
    {
      if (index >= 0 && index < BaseItems.Count)
        ItemCheck?.Invoke(this, new Controls.ItemCheckEventArgs(index, GetItemCheckState(index)));
    }
  }

  public partial class CheckedListBoxItem
  {
    public CheckedListBoxItem(object value)
    {
      Value = value;
    }

    public object Value { get; private set; }

    public override string ToString()
    {
      return Convert.ToString(Value);
    }
  }

  public class CheckedListBoxItemCollection : IEnumerable
  {
    private readonly CheckedListBoxControl owner;

    internal CheckedListBoxItemCollection(CheckedListBoxControl owner)
    {
      this.owner = owner;
    }

    public int Count
    {
      get { return owner.BaseItems.Count; }
    }

    public CheckedListBoxItem this[int index]
    {
      get { return (CheckedListBoxItem) owner.BaseItems[index]; }
    }

    public int Add(object value)
    {
      CheckedListBoxItem item = Wrap(value);
      item.Owner = owner;
      return owner.BaseItems.Add(item);
    }

    public int Add(object value, bool isChecked)
    {
      int index = Add(value);
      owner.SetItemChecked(index, isChecked);
      return index;
    }

    public void Insert(int index, object value)
    {
      owner.BaseItems.Insert(index, Wrap(value));
    }

    public void Remove(object value)
    {
      int index = IndexOf(value);
      if (index >= 0)
        owner.BaseItems.RemoveAt(index);
    }

    public void Clear()
    {
      owner.BaseItems.Clear();
    }

    public int IndexOf(object value)
    {
      for (int i = 0; i < Count; i++)
      {
        if (ReferenceEquals(this[i], value) || Equals(this[i].Value, value))
          return i;
      }
      return -1;
    }

    public List<object> GetCheckedValues()
    {
      var result = new List<object>();
      foreach (int index in owner.CheckedIndices)
        result.Add(this[index].Value);
      return result;
    }

    public IEnumerator GetEnumerator()
    {
      return owner.BaseItems.GetEnumerator();
    }

    private static CheckedListBoxItem Wrap(object value)
    {
      return value as CheckedListBoxItem ?? new CheckedListBoxItem(value);
    }
  }
}
