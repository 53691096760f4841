using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Common.Document;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Views;
using Xunit;

namespace Tests.DataGeneration
{
  public class DgDocumentViewTests : IDisposable
  {
    private const string Dgen =
      "<DocSerializeModel Version=\"7\"><Settings><DatabaseName>{0}</DatabaseName></Settings>" +
      "<ConnectionModel><PropertyValue Name=\"ConnectionString\">{1}</PropertyValue></ConnectionModel>" +
      "<Tables><Table Name=\"items\" FullName=\"{0}.items\" DatabaseName=\"{0}\">" +
      "<Column Name=\"id\"><DataType Name=\"int\" Length=\"0\" /><Generator>MySqlIntegerGenerator</Generator></Column>" +
      "<Column Name=\"name\" Nullable=\"true\"><DataType Name=\"varchar\" Length=\"50\" /><Generator>MySqlVarcharGenerator</Generator></Column>" +
      "<Column Name=\"made\"><DataType Name=\"datetime\" Length=\"0\" /><Generator>MySqlDateTimeGenerator</Generator></Column>" +
      "</Table></Tables></DocSerializeModel>";

    private readonly string file = Path.Combine(Path.GetTempPath(), "sytator_i21_" + Guid.NewGuid().ToString("N") + ".dgen");

    public DgDocumentViewTests()
    {
      File.WriteAllText(file, string.Format(Dgen, "sytator_i21_view", "Host=127.0.0.1"));
    }

    public void Dispose()
    {
      File.Delete(file);
    }

    private static T Find<T>(Control parent, string name) where T : Control
    {
      return (T)parent.Controls.Find(name, true).Single();
    }

    private static void InOpenedDgen(string fileName, Action<DgDocument, DgDocumentView> action)
    {
      TestHost.Run(() =>
      {
        ServiceManager.Events.GetEvent<LicenseInfoEvent>().Publish(new LicenseInfoEventArgs("u", "e", null, false, true, null, null, false, null));
        IDocumentWindow window = ServiceManager.UIShell.OpenEditor(fileName, Guid.Empty, new DocumentData(), true);
        DgDocument document = (DgDocument)window.Document;
        action(document, (DgDocumentView)document.GetService(typeof(Control)));
      });
    }

    private static void Select(DgDocumentView view, string column)
    {
      view.Columns.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == column).Selected = true;
      Application.DoEvents();
    }

    private static string Preview(DgDocumentView view, string column)
    {
      return view.Columns.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == column).SubItems[4].Text;
    }

    [Fact]
    public void ChoosingTheRegularExpressionGeneratorAndSettingItsExpressionChangesThePreviewAndIsSaved()
    {
      string preview = null;
      bool modified = false;
      InOpenedDgen(file, (document, view) =>
      {
        Select(view, "name");
        ListView generators = Find<ListView>(view, "generatorList");
        Assert.Equal("MySqlVarcharGenerator", generators.SelectedItems.Cast<ListViewItem>().Single().Text);
        Assert.Contains(generators.Items.Cast<ListViewItem>(), i => i.Text == "MySqlStringRegularExpressionGenerator" && i.Group.Header == "Basic");
        generators.Items.Cast<ListViewItem>().Single(i => i.Text == "MySqlStringRegularExpressionGenerator").Selected = true;
        Application.DoEvents();
        PropertyGrid grid = Find<PropertyGrid>(view, "optionsView");
        var options = (RegularExpressionGeneratorOptions)grid.SelectedObject;
        options.Expression = "ZQ[0-9]{3}";
        typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.NonPublic | BindingFlags.Instance)
          .Invoke(grid, new object[] { new PropertyValueChangedEventArgs(null, string.Empty) });
        preview = Preview(view, "name");
        modified = document.Modified;
        document.Save(document.Moniker);
      });

      Assert.Matches("^ZQ[0-9]{3}, ZQ[0-9]{3}, ZQ[0-9]{3}$", preview);
      Assert.True(modified);
      InOpenedDgen(file, (document, view) =>
      {
        DgColumn name = document.Tables.Single().Columns.Single(c => c.Name == "name");
        Assert.Equal("MySqlStringRegularExpressionGenerator", name.GeneratorInfo.Name);
        Assert.Equal("ZQ[0-9]{3}", ((RegularExpressionGeneratorOptions)name.Options).Expression);
        Assert.StartsWith("ZQ", Preview(view, "name"));
      });
    }

    [Fact]
    public void AnInvalidMinMaxRangeShowsTheValidationErrorAndKeepsTheOldValues()
    {
      InOpenedDgen(file, (document, view) =>
      {
        Select(view, "id");
        Find<NumericUpDown>(view, "minValueEdit").Value = 50;
        NumericUpDown max = Find<NumericUpDown>(view, "maxValueEdit");
        max.Value = 60;
        max.Value = 10;
        Application.DoEvents();
        var options = (IntegerGeneratorOptions)document.Tables.Single().Columns.Single(c => c.Name == "id").Options;
        Assert.Equal(50, options.MinValue);
        Assert.Equal(60, options.MaxValue);
        Assert.Equal("The minimum value must be less than or equal to the maximum value.", Find<Label>(view, "validationLabel").Text);
        Assert.Equal(60, Find<NumericUpDown>(view, "maxValueEdit").Value);
      });
    }
  }
}
