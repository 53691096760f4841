using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class DgDocumentView : UserControl
  {
    private const int PreviewValuesCount = 3;

    private readonly DgDocument document;
    private readonly ListView generators;
    private readonly Panel optionsPanel;
    private readonly Label validationLabel;
    private Control optionsView;
    private bool updating;
    private Dictionary<PropertyInfo, object> validOptions;

    public DgDocumentView(DgDocument document)
    {
      this.document = document;
      Dock = DockStyle.Fill;
      Columns = new ListView { Name = "columnList", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true, CheckBoxes = true, MultiSelect = false, HideSelection = false };
      Columns.Columns.Add("Table", 150);
      Columns.Columns.Add("Column", 150);
      Columns.Columns.Add("Data Type", 100);
      Columns.Columns.Add("Generator", 200);
      Columns.Columns.Add("Preview", 300);
      generators = new ListView { Name = "generatorList", Dock = DockStyle.Left, Width = 260, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, HeaderStyle = ColumnHeaderStyle.None };
      generators.Columns.Add("Generator", 235);
      optionsPanel = new Panel { Name = "optionsPanel", Dock = DockStyle.Fill, AutoScroll = true };
      validationLabel = new Label { Name = "validationLabel", Dock = DockStyle.Bottom, Height = 36, ForeColor = System.Drawing.Color.Red };
      Panel generatorPanel = new Panel { Dock = DockStyle.Bottom, Height = 260 };
      generatorPanel.Controls.Add(optionsPanel);
      generatorPanel.Controls.Add(validationLabel);
      generatorPanel.Controls.Add(generators);
      Controls.Add(Columns);
      Controls.Add(new Splitter { Dock = DockStyle.Bottom });
      Controls.Add(generatorPanel);
      Columns.SelectedIndexChanged += (s, e) => ShowColumn();
      Columns.ItemChecked += (s, e) => IncludeColumn(e.Item);
      generators.SelectedIndexChanged += (s, e) => ChooseGenerator();
      RefreshColumns();
    }

    public ListView Columns { get; private set; }

    private DgColumn SelectedColumn
    {
      get { return Columns.SelectedItems.Count > 0 ? (DgColumn)Columns.SelectedItems[0].Tag : null; }
    }

    public void RefreshColumns()
    {
      updating = true;
      Columns.BeginUpdate();
      Columns.Items.Clear();
      foreach (DgTable table in document.Tables)
      {
        foreach (DgColumn column in table.Columns)
        {
          ListViewItem item = new ListViewItem(new[] { table.Name, column.Name, column.DataType.Name, string.Empty, string.Empty }) { Tag = column, Checked = column.Included };
          Columns.Items.Add(item);
          UpdateItem(item);
        }
      }
      Columns.EndUpdate();
      updating = false;
    }

    private void UpdateItem(ListViewItem item)
    {
      DgColumn column = (DgColumn)item.Tag;
      item.SubItems[3].Text = column.GeneratorInfo != null ? column.GeneratorInfo.Name : string.Empty;
      item.SubItems[4].Text = string.Join(", ", GetPreviewValues(column));
    }

    private void IncludeColumn(ListViewItem item)
    {
      if (updating)
        return;
      ((DgColumn)item.Tag).Included = item.Checked;
      document.Modified = true;
    }

    private void ShowColumn()
    {
      DgColumn column = SelectedColumn;
      IDgRegistrator registrator = document.Registrator;
      updating = true;
      generators.BeginUpdate();
      generators.Items.Clear();
      generators.Groups.Clear();
      if (column != null && registrator != null)
      {
        IDgUiHelper uiHelper = document.Container.IsRegistered<IDgUiHelper>() ? document.Container.Resolve<IDgUiHelper>() : null;
        foreach (IGrouping<GeneratorCategory, GeneratorInfo> category in registrator.GetGeneratorInfos(column).GroupBy(i => i.Category))
        {
          ListViewGroup group = new ListViewGroup(uiHelper != null ? uiHelper.GetDgCategoryDescription(category.Key) : category.Key.ToString());
          generators.Groups.Add(group);
          foreach (GeneratorInfo info in category)
          {
            bool chosen = column.GeneratorInfo != null && column.GeneratorInfo.GeneratorType == info.GeneratorType;
            generators.Items.Add(new ListViewItem(info.Name, group) { Tag = chosen ? column.GeneratorInfo : info, Selected = chosen });
          }
        }
      }
      generators.EndUpdate();
      updating = false;
      ShowOptions(column);
    }

    private void ChooseGenerator()
    {
      DgColumn column = SelectedColumn;
      if (updating || column == null || generators.SelectedItems.Count == 0)
        return;
      GeneratorInfo info = (GeneratorInfo)generators.SelectedItems[0].Tag;
      if (column.GeneratorInfo == info)
        return;
      column.GeneratorInfo = info;
      column.Options = info.OptionsType != null ? document.Registrator.CreateOptions(info, column, document.Settings) : null;
      document.Modified = true;
      UpdateItem(Columns.SelectedItems[0]);
      ShowOptions(column);
    }

    private void ShowOptions(DgColumn column)
    {
      validationLabel.Text = string.Empty;
      validOptions = column != null && column.Options != null ? TakeValues(column.Options) : null;
      ShowOptionsView(column);
    }

    private void ShowOptionsView(DgColumn column)
    {
      Control oldView = optionsView;
      optionsView = null;
      if (oldView != null)
      {
        optionsPanel.Controls.Remove(oldView);
        if (IsHandleCreated)
          BeginInvoke((Action)oldView.Dispose);
      }
      if (column == null || column.GeneratorInfo == null || column.Options == null)
        return;

      DgOptionViewAttribute attribute = column.GeneratorInfo.GeneratorType.GetCustomAttribute<DgOptionViewAttribute>(true);
      if (attribute == null)
      {
        PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, SelectedObject = column.Options };
        grid.PropertyValueChanged += (s, e) => OnOptionsChanged(column);
        optionsView = grid;
      }
      else
      {
        optionsView = (Control)Activator.CreateInstance(attribute.ViewType);
        object viewModel = attribute.ViewModelType != null ? CreateViewModel(attribute.ViewModelType, column.Options) : null;
        FindProperty(optionsView.GetType(), viewModel != null ? "ViewModel" : "Options").SetValue(optionsView, viewModel ?? column.Options, null);
        MethodInfo onReady = optionsView.GetType().GetMethod("OnReady", Type.EmptyTypes);
        if (onReady != null)
          onReady.Invoke(optionsView, null);
        INotifyPropertyChanged notifier = (viewModel ?? optionsView) as INotifyPropertyChanged;
        if (notifier != null)
          notifier.PropertyChanged += (s, e) => OnOptionsChanged(column);
      }
      optionsView.Name = "optionsView";
      optionsPanel.Controls.Add(optionsView);
    }

    private object CreateViewModel(Type viewModelType, IGeneratorOptions options)
    {
      ConstructorInfo withSettings = viewModelType.GetConstructor(new[] { typeof(IGeneratorOptions), typeof(DgSettings) });
      if (withSettings != null)
        return withSettings.Invoke(new object[] { options, document.Settings });
      return Activator.CreateInstance(viewModelType, options);
    }

    private static PropertyInfo FindProperty(Type type, string name)
    {
      for (; type != null; type = type.BaseType)
      {
        PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        if (property != null)
          return property;
      }
      throw new MissingMemberException(name);
    }

    private void OnOptionsChanged(DgColumn column)
    {
      GeneratorOptions options = column.Options as GeneratorOptions;
      List<string> errors = options != null ? options.GetValidationSummaries().Select(v => v.ToString()).ToList() : new List<string>();
      if (errors.Count > 0)
      {
        foreach (KeyValuePair<PropertyInfo, object> value in validOptions)
          value.Key.SetValue(column.Options, CopyValue(value.Value), null);
        validationLabel.Text = string.Join(Environment.NewLine, errors);
        if (IsHandleCreated)
          BeginInvoke((Action)(() => ShowOptionsView(column)));
        else
          ShowOptionsView(column);
        return;
      }
      validationLabel.Text = string.Empty;
      validOptions = TakeValues(column.Options);
      document.Modified = true;
      ListViewItem item = Columns.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Tag == column);
      if (item != null)
        UpdateItem(item);
    }

    private static Dictionary<PropertyInfo, object> TakeValues(IGeneratorOptions options)
    {
      return options.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
        .Where(p => p.CanRead && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0)
        .ToDictionary(p => p, p => CopyValue(p.GetValue(options, null)));
    }

    private static object CopyValue(object value)
    {
      return value is IList && value.GetType().IsGenericType ? Activator.CreateInstance(value.GetType(), value) : value;
    }

    public IEnumerable<string> GetPreviewValues(DgColumn column)
    {
      IDgRegistrator registrator = document.Registrator;
      if (registrator == null || column.GeneratorInfo == null || column.Options == null)
        return Enumerable.Empty<string>();
      IDgPreviewValueConverter converter = document.Container.IsRegistered<IDgPreviewValueConverter>() ? document.Container.Resolve<IDgPreviewValueConverter>() : null;
      List<string> values = new List<string>();
      try
      {
        object generator = registrator.CreateGenerator(column.GeneratorInfo, column.Options);
        MethodInfo generate = generator.GetType().GetMethod("Generate");
        for (int i = 0; i < PreviewValuesCount; i++)
        {
          object value = generate.Invoke(generator, new object[] { null });
          if (converter != null)
            value = converter.PrepareValue(column.DataType.Name, value);
          values.Add(value == null || Convert.IsDBNull(value) ? "(null)" : Convert.ToString(value));
        }
      }
      catch (TargetInvocationException e)
      {
        values.Add(e.InnerException.Message);
      }
      return values;
    }
  }
}
