using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Common.Document;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Generators;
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

    private readonly string file = Path.Combine(Path.GetTempPath(), "sytator_dgen_view_" + Guid.NewGuid().ToString("N") + ".dgen");

    private const string Database = "sytator_dgen_view";

    public DgDocumentViewTests()
    {
      File.WriteAllText(file, string.Format(Dgen, Database, TestMySql.ConnectionString));
    }

    public void Dispose()
    {
      File.Delete(file);
      TestMySql.Execute("DROP DATABASE IF EXISTS " + Database);
    }

    private static void Populate(DgDocument document)
    {
      TestMySql.Execute("DROP DATABASE IF EXISTS " + Database, "CREATE DATABASE " + Database,
        "CREATE TABLE " + Database + ".items (id INT NOT NULL, name VARCHAR(50) NULL, made DATETIME NOT NULL)");
      document.Settings.ConnectionSupport = new DataConnectionSupport(document.Provider, document.ConnectionString);
      DgDataSynchronizationOptions options = document.Container.Resolve<DgDataSynchronizationOptions>();
      options.SynchronizeType = SynchronizeType.Direct;
      new DataPopulationEngine(document.Container).Populate(document.Tables, 20, document.Settings, options);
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

    [Fact]
    public void TheDateRangeSetInTheDateTimeViewIsTheRangeThePopulationWrites()
    {
      InOpenedDgen(file, (document, view) =>
      {
        Select(view, "made");
        Find<DateTimePicker>(view, "minDateEdit").Value = new DateTime(2021, 3, 1);
        Find<DateTimePicker>(view, "maxDateEdit").Value = new DateTime(2021, 3, 31);
        Assert.Equal("", Find<Label>(view, "validationLabel").Text);
        Populate(document);
      });

      object[] range = TestMySql.Query("SELECT MIN(made), MAX(made), COUNT(*) FROM " + Database + ".items").Single();
      Assert.Equal(20L, Convert.ToInt64(range[2]));
      Assert.InRange((DateTime)range[0], new DateTime(2021, 3, 1), new DateTime(2021, 3, 31));
      Assert.InRange((DateTime)range[1], new DateTime(2021, 3, 1), new DateTime(2021, 3, 31));
    }

    [Fact]
    public void AColumnLeftOutOfGenerationIsNotWritten()
    {
      bool modified = false;
      InOpenedDgen(file, (document, view) =>
      {
        view.Columns.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "name").Checked = false;
        modified = document.Modified;
        Populate(document);
      });

      Assert.True(modified);
      Assert.Equal(new object[] { 20L, 0L }, TestMySql.Query("SELECT COUNT(*), COUNT(name) FROM " + Database + ".items").Single().Select(v => (object)Convert.ToInt64(v)));
    }

    [Fact]
    public void EveryOptionViewOfTheBuiltGeneratorsOpensWithItsControls()
    {
      EveryOptionViewOpens("MySql", Devart.SytaTor.Constants.MySqlProviderId);
      EveryOptionViewOpens("Oracle", Devart.SytaTor.Constants.OracleProviderId);
    }

    private void EveryOptionViewOpens(string providerName, Guid provider)
    {
      List<Type> viewed = Devart.Shell.Common.Utils.MiscUtils.GetLoadableTypes(typeof(DgDocument).Assembly).Where(t => !t.IsAbstract && t.IsDefined(typeof(DgOptionViewAttribute), false) && t.IsDefined(typeof(DgGeneratedTypeAttribute), false) && (t.Namespace ?? string.Empty).Split('.').Contains(providerName)).ToList();
      string columns = string.Concat(viewed.Select(t => t.GetCustomAttributes<DgGeneratedTypeAttribute>(false).First().TypeName).Distinct().Select((type, i) =>
        "<Column Name=\"c" + i + "\"><DataType Name=\"" + type + "\" Length=\"20\"><Value>a</Value><Value>b</Value></DataType></Column>"));
      File.WriteAllText(file, "<DocSerializeModel Version=\"7\"><Settings><Provider>" + provider + "</Provider></Settings><Tables><Table Name=\"t\" FullName=\"d.t\">" + columns + "</Table></Tables></DocSerializeModel>");
      HashSet<Type> opened = new HashSet<Type>();
      InOpenedDgen(file, (document, view) =>
      {
        foreach (ListViewItem column in view.Columns.Items)
        {
          column.Selected = true;
          Application.DoEvents();
          ListView generators = Find<ListView>(view, "generatorList");
          foreach (ListViewItem generator in generators.Items)
          {
            Type generatorType = ((GeneratorInfo)generator.Tag).GeneratorType;
            DgOptionViewAttribute attribute = generatorType.GetCustomAttribute<DgOptionViewAttribute>(false);
            if (attribute == null || opened.Contains(generatorType))
              continue;
            generator.Selected = true;
            Application.DoEvents();
            Control optionsView = Find<Control>(view, "optionsView");
            Assert.IsType(attribute.ViewType, optionsView);
            Assert.NotEmpty(optionsView.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()));
            opened.Add(generatorType);
          }
        }
      });

      Assert.Empty(viewed.Except(opened).Select(t => t.Name));
    }
  }
}
