using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Devart.SytaTor.Compare.Wizards;
using DevExpress.XtraEditors;

namespace Devart.Shell.Controls
{
  public class OptionsEditControl : UserControl
  {
    [Flags]
    public enum DefaultButtons
    {
      None = 0,
      DescriptionButton = 1,
      PreviewButton = 2,
      SummaryButton = 4
    }

    private readonly PropertyGrid grid = new PropertyGrid { Name = "optionsGrid", Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false };
    private readonly DefaultButtonsControl defaultButtons = new DefaultButtonsControl { Name = "defaultButtons", Dock = DockStyle.Bottom, Visible = false };
    private string optionsId;

    protected TableLayoutPanel pnFilter;

    public OptionsEditControl()
    {
      FilterControl = new TextEdit { Name = "fbFilters" };
      pnFilter = new TableLayoutPanel { Name = "pnFilter", Dock = DockStyle.Top, AutoSize = true };
      pnFilter.Controls.Add(FilterControl);
      FilterControl.EditValueChanged += (s, e) => ApplyFilter();
      grid.PropertyValueChanged += (s, e) => ValueChanged?.Invoke(this, new OptionsEditGrid.SelectedItemChangedEventArgs(true, e.ChangedItem.PropertyDescriptor?.Name));
      defaultButtons.LoadDefaults += (s, e) => grid.Refresh();
      Controls.Add(grid);
      Controls.Add(pnFilter);
      Controls.Add(defaultButtons);
    }

    public event EventHandler<OptionsEditGrid.SelectedItemChangedEventArgs> ValueChanged;

    public TextEdit FilterControl { get; private set; }

    public IOptionGroup OptionGroup { get; private set; }

    public object Context { get; private set; }

    public string OptionsId
    {
      get { return optionsId; }
      set
      {
        optionsId = value;
        defaultButtons.OptionsId = value;
      }
    }

    public bool EnableDefaultButtons
    {
      get { return defaultButtons.Enabled; }
      set { defaultButtons.Enabled = value; }
    }

    public bool ShowDefaultButtons
    {
      get { return defaultButtons.Visible; }
      set { defaultButtons.Visible = value; }
    }

    public bool ShowDescription
    {
      get { return grid.HelpVisible; }
      set { grid.HelpVisible = value; }
    }

    public bool HideSingleCategory { get; set; }

    public DefaultButtons VisibleButtons { get; set; }

    public void LoadOptionsGroup(IOptionGroup optionGroup, object context)
    {
      OptionGroup = optionGroup;
      Context = context;
      if (OptionsId != null && optionGroup != null)
        defaultButtons.AddOptions(new Dictionary<string, IOptionGroup> { { OptionsId, optionGroup } });
      ApplyFilter();
    }

    private void ApplyFilter()
    {
      string filter = FilterControl.Text;
      grid.SelectedObject = OptionGroup == null || string.IsNullOrEmpty(filter) ? OptionGroup : (object)new FilteredOptions(OptionGroup, filter);
    }

    private sealed class FilteredOptions : CustomTypeDescriptor
    {
      private readonly object options;
      private readonly string filter;

      public FilteredOptions(object options, string filter)
        : base(TypeDescriptor.GetProvider(options).GetTypeDescriptor(options))
      {
        this.options = options;
        this.filter = filter;
      }

      public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
      {
        return new PropertyDescriptorCollection(base.GetProperties(attributes).Cast<PropertyDescriptor>()
          .Where(p => p.DisplayName.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0).ToArray());
      }

      public override object GetPropertyOwner(PropertyDescriptor pd)
      {
        return options;
      }
    }
  }
}
