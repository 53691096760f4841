using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class WeightedListView : UserControl
  {
    private readonly DataGridView valuesGrid;
    private WeightedListOptionsViewModel viewModel;

    public WeightedListView()
    {
      valuesGrid = new DataGridView { Name = "valuesGrid", Dock = DockStyle.Fill, AllowUserToAddRows = true, AllowUserToDeleteRows = true, RowHeadersVisible = false };
      valuesGrid.Columns.Add("Value", "Value");
      valuesGrid.Columns.Add("To", "To (range)");
      valuesGrid.Columns.Add("Weight", "Weight");
      valuesGrid.CellValueChanged += (sender, e) => SaveValues();
      valuesGrid.UserDeletedRow += (sender, e) => SaveValues();
      Controls.Add(valuesGrid);
      Height = 200;
    }

    public WeightedListOptionsViewModel ViewModel
    {
      get { return viewModel; }
      set
      {
        viewModel = null;
        valuesGrid.Rows.Clear();
        foreach (WeightedListItem item in value.Values)
        {
          WeightedListRangeItem range = item.Value as WeightedListRangeItem;
          int index = valuesGrid.Rows.Add(ToText(range != null ? range.From : item.Value), range != null ? ToText(range.To) : null, item.Weight.ToString(CultureInfo.InvariantCulture));
          valuesGrid.Rows[index].Tag = item;
        }
        viewModel = value;
      }
    }

    private void SaveValues()
    {
      if (viewModel == null)
        return;
      List<WeightedListItem> values = new List<WeightedListItem>();
      foreach (DataGridViewRow row in valuesGrid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && r.Cells[0].Value != null))
      {
        WeightedListItem old = row.Tag as WeightedListItem;
        object sample = old != null ? old.Value : viewModel.GetNewWeightedListValue(viewModel.Options.ColumnType);
        WeightedListRangeItem range = sample as WeightedListRangeItem;
        int weight = 1;
        if (row.Cells[2].Value != null && !int.TryParse(row.Cells[2].Value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out weight))
          return;
        object value;
        try
        {
          value = range != null
            ? new WeightedListRangeItem(ToValue(row.Cells[0].Value, range.From), ToValue(row.Cells[1].Value, range.To))
            : ToValue(row.Cells[0].Value, sample);
        }
        catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
        {
          return;
        }
        values.Add(new WeightedListItem(value, weight));
      }
      viewModel.Values = values;
    }

    private static string ToText(object value)
    {
      return Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    private static object ToValue(object text, object sample)
    {
      string value = Convert.ToString(text, CultureInfo.InvariantCulture);
      if (sample is TimeSpan)
        return TimeSpan.Parse(value, CultureInfo.InvariantCulture);
      if (sample is IConvertible && !(sample is string))
        return Convert.ChangeType(value, sample.GetType(), CultureInfo.InvariantCulture);
      return value;
    }
  }
}
