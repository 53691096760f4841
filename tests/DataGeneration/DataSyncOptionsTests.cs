using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataGeneration.Support;
using DevExpress.XtraEditors;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.Studio;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Xunit;

namespace Tests.DataGeneration
{
  public class DataSyncOptionsTests
  {
    private class Connection : IDataConnection
    {
      public Guid Provider => Guid.Empty;

      public IDataConnectionSupport ConnectionSupport => null;

      public string Name => "localhost (sytator)";

      public IDictionary<string, string> SecurityInfo => null;
    }

    [Fact]
    public void TheSyncGroupIsRegisteredWithItsDefaultsAndAValueEditedThroughItsControllerIsAppliedAndSaved()
    {
      IOptionGroup defaults = null, live = null, dataGeneration = null;
      bool edited = false;
      string name = null;
      List<string> refresh = new List<string>();
      DataSyncOptionGroup saved = new DataSyncOptionGroup();
      TestHost.Run(() =>
      {
        defaults = (IOptionGroup)ServiceManager.Options.GetOptionGroup("MySqlDataGenerationSync").Clone();
        dataGeneration = ServiceManager.Options.GetOptionGroup("DataGeneration");
        Type controllerType = typeof(DataSyncOptionGroup).GetCustomAttribute<OptionGroupControllerAttribute>().ControllerType;
        IOptionGroupController controller = (IOptionGroupController)Activator.CreateInstance(controllerType);

        IOptionGroup group = ServiceManager.Options.StartEditGroup("MySqlDataGenerationSync");
        EventHandler fill = null;
        fill = (s2, e2) =>
        {
          CustomValueEditor editor = Application.OpenForms.OfType<CustomValueEditor>().FirstOrDefault();
          if (editor == null)
            return;
          Application.Idle -= fill;
          editor.Controls.Find("cbIntValue", true).Single().Text = "500";
          ((SimpleButton)editor.Controls.Find("btOk", true).Single()).PerformClick();
        };
        Application.Idle += fill;
        edited = controller.Edit(null, group, "UseCommitMode", refresh);
        controller.SetValue(null, group, "UseCommitMode", true, refresh);
        controller.OnValueChanging(null, group, "DropKeys", true, refresh);
        controller.SetValue(null, group, "DropKeys", true, refresh);
        name = controller.GetName(null, group, "UseCommitMode");
        ServiceManager.Options.FinishEditGroup("MySqlDataGenerationSync", true);
        live = (IOptionGroup)ServiceManager.Options.GetOptionGroup("MySqlDataGenerationSync").Clone();
      }, configFolder =>
      {
        OptionService service = new OptionService(Path.Combine(configFolder, "Options.xml"));
        service.AddOptionGroup("MySqlDataGenerationSync", saved);
        service.Load();
      });

      Assert.False(defaults.GetValue<bool>("UseCommitMode"));
      Assert.Equal(200, defaults.GetValue<int>("CommitPageLength"));
      Assert.True(defaults.GetValue<bool>("LimitBulk"));
      Assert.Equal(300000, defaults.GetValue<int>("BulkMaxSize"));
      Assert.True(defaults.GetValue<bool>("DisableDmlTriggers"));
      Assert.True(defaults.GetValue<bool>("IncludeUseDatabase"));
      Assert.False(defaults.GetValue<bool>("DisableForeignKeys"));
      Assert.Equal(SynchronizeType.Direct, defaults.GetValue<SynchronizeType>("SynchronizeType"));
      Assert.IsAssignableFrom<DgOptionGroup>(dataGeneration);

      Assert.True(edited);
      Assert.Equal("Commit the transaction after every 500 rows", name);
      Assert.Contains("DisableForeignKeys", refresh);
      Assert.True(live.GetValue<bool>("UseCommitMode"));
      Assert.Equal(500, live.GetValue<int>("CommitPageLength"));
      Assert.True(live.GetValue<bool>("DisableForeignKeys"));
      Assert.Equal(500, saved.CommitPageLength);
      Assert.True(saved.UseCommitMode && saved.DropKeys && saved.DisableForeignKeys);
      Assert.Equal(300000, saved.BulkMaxSize);
    }

    [Fact]
    public void TheUiHelperNamesTheDatabaseServerAndCategory()
    {
      DgUiHelper helper = new DgUiHelper();

      Assert.Equal("N/A", helper.DatabaseNameToString(null));
      Assert.Equal("sakila", helper.DatabaseNameToString((DgDatabaseName)"sakila"));
      Assert.Equal("localhost (sytator)", helper.GetDestinationServerName(new Connection()));
      Assert.Equal("User-defined", helper.GetDgCategoryDescription(GeneratorCategory.UserDefined));
      Assert.Equal("<b>Database: </b>", helper.TooltipProviderDatabase);
      Assert.True(helper.IsEmptyStringSupported);
    }
  }
}
