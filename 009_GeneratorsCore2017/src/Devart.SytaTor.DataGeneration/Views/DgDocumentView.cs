using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class DgDocumentView : UserControl
  {
    private const int PreviewValuesCount = 3;

    private readonly DgDocument document;

    public DgDocumentView(DgDocument document)
    {
      this.document = document;
      Dock = DockStyle.Fill;
      Columns = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true };
      Columns.Columns.Add("Table", 150);
      Columns.Columns.Add("Column", 150);
      Columns.Columns.Add("Data Type", 100);
      Columns.Columns.Add("Generator", 200);
      Columns.Columns.Add("Preview", 300);
      Controls.Add(Columns);
      RefreshColumns();
    }

    public ListView Columns { get; private set; }

    public void RefreshColumns()
    {
      Columns.BeginUpdate();
      Columns.Items.Clear();
      foreach (DgTable table in document.Tables)
      {
        foreach (DgColumn column in table.Columns)
        {
          Columns.Items.Add(new ListViewItem(new[]
          {
            table.Name, column.Name, column.DataType.Name,
            column.GeneratorInfo != null ? column.GeneratorInfo.Name : string.Empty,
            string.Join(", ", GetPreviewValues(column))
          }));
        }
      }
      Columns.EndUpdate();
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
