using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;

namespace Devart.SytaTor.Compare
{
  public class TypeFilterSelectorControl : UserControl
  {
    private readonly CheckedListBox typesList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
    private readonly Button closeButton = new Button { Dock = DockStyle.Top, Text = "×", FlatStyle = FlatStyle.Flat, Height = 20 };
    private bool loading;
    private ItemCheckEventArgs pendingCheck;

    public event EventHandler FilterChanged;

    public event EventHandler CloseFilterControl;

    public TypeFilterSelectorControl(GridControl grid)
    {
      Width = 160;
      Controls.Add(typesList);
      Controls.Add(closeButton);
      typesList.ItemCheck += OnItemCheck;
      closeButton.Click += (s, e) => CloseFilterControl?.Invoke(this, EventArgs.Empty);
    }

    public FiltersCollection CurrentFilters
    {
      get
      {
        List<string> all = typesList.Items.Cast<string>().ToList();
        List<string> selected = all.Where((t, i) => pendingCheck != null && pendingCheck.Index == i ? pendingCheck.NewValue == CheckState.Checked : typesList.GetItemChecked(i)).ToList();
        return all.Count == 0 || selected.Count == all.Count ? null : new FiltersCollection(selected);
      }
    }

    public void SetSupportedObjectTypes(List<string> objectTypes)
    {
      FiltersCollection current = CurrentFilters;
      loading = true;
      try
      {
        typesList.Items.Clear();
        foreach (string objectType in objectTypes.Distinct())
          typesList.Items.Add(objectType, current == null || current.Contains(objectType));
      }
      finally
      {
        loading = false;
      }
    }

    public void LoadFilters(FiltersCollection filters)
    {
      loading = true;
      try
      {
        for (int i = 0; i < typesList.Items.Count; i++)
          typesList.SetItemChecked(i, filters == null || filters.Contains((string)typesList.Items[i]));
      }
      finally
      {
        loading = false;
      }
    }

    private void OnItemCheck(object sender, ItemCheckEventArgs e)
    {
      if (loading)
        return;
      pendingCheck = e;
      try
      {
        FilterChanged?.Invoke(this, EventArgs.Empty);
      }
      finally
      {
        pendingCheck = null;
      }
    }
  }
}
