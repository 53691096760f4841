using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Studio;
using Xunit;

namespace Tests.Shell
{
  public enum TestStartupMode
  {
    None,
    StartPage,
    LastProject
  }

  public class TestShellOptionGroup : StudioShellOptionGroup
  {
    public TestShellOptionGroup()
    {
      AddOption("StartupAction", TestStartupMode.StartPage);
      AddOption("RecentCount", 10);
      ChangeDefaultValue("CheckUpdatesOnStartup", true);
    }

    public override void SetDefaults()
    {
      base.SetDefaults();
      SetValue("UseEncodingFileDialog", true);
    }
  }

  public class UserSettingsTests : IDisposable
  {
    private readonly string folder = Path.Combine(Path.GetTempPath(), "SytaTorOptions" + Guid.NewGuid().ToString("N"));
    private readonly List<OptionsChangedEventArgs> changes = new List<OptionsChangedEventArgs>();

    private string OptionsFile => Path.Combine(folder, "Options.xml");

    private TestShellOptionGroup Register(OptionService service)
    {
      TestShellOptionGroup group = new TestShellOptionGroup();
      service.AddOptionGroup("Shell", group);
      service.AddOptionGroup("Other", new StudioShellOptionGroup());
      ServiceManager.RegisterService<IOptionService>(service);
      ServiceManager.Options.OptionsChanged += (sender, e) => changes.Add(e);
      return group;
    }

    public void Dispose()
    {
      ServiceManager.UnloadAllServices(true);
      if (Directory.Exists(folder))
        Directory.Delete(folder, true);
    }

    [Fact]
    public void ExportedSettingsAreImportedBackAndResetRestoresDefaults()
    {
      TestShellOptionGroup group = Register(new OptionService(OptionsFile));
      IOptionService options = ServiceManager.Options;
      UserSettingsProvider provider = new UserSettingsProvider();

      options.SetValue("Shell", "StartupAction", TestStartupMode.LastProject);
      options.SetValue("Shell", "RecentCount", 4);

      StringWriter xml = new StringWriter();
      using (XmlTextWriter writer = new XmlTextWriter(xml))
        provider.ExportSettings(null, writer);

      options.SetValue("Shell", "StartupAction", TestStartupMode.None);
      options.SetValue("Shell", "RecentCount", 20);

      using (XmlTextReader reader = new XmlTextReader(new StringReader(xml.ToString())))
        provider.ImportSettings("Other", reader);
      Assert.Equal(TestStartupMode.None, options.GetValue("Shell", "StartupAction"));

      changes.Clear();
      using (XmlTextReader reader = new XmlTextReader(new StringReader(xml.ToString())))
        provider.ImportSettings("Shell", reader);
      Assert.Equal(TestStartupMode.LastProject, options.GetValue("Shell", "StartupAction"));
      Assert.Equal(4, group.GetValue<int>("RecentCount"));
      Assert.Contains(changes, e => e.OptionGroupId == "Shell" && e.OptionGroup == group);

      provider.ResetSettings("Shell");
      Assert.Equal(TestStartupMode.StartPage, options.GetValue("Shell", "StartupAction"));
      Assert.Equal(options.GetDefaultValue("Shell", "StartupAction"), options.GetValue("Shell", "StartupAction"));
      Assert.Equal(10, options.GetValue("Shell", "RecentCount"));
      Assert.True((bool)options.GetValue("Shell", "CheckUpdatesOnStartup"));
      Assert.True((bool)options.GetValue("Shell", "UseEncodingFileDialog"));
    }

    [Fact]
    public void EditedGroupIsAppliedOrDiscarded()
    {
      TestShellOptionGroup group = Register(new OptionService(OptionsFile));
      IOptionService options = ServiceManager.Options;

      IOptionGroup edited = options.StartEditGroup("Shell");
      Assert.NotSame(group, edited);
      Assert.IsType<TestShellOptionGroup>(edited);
      edited.SetValue("StartupAction", TestStartupMode.LastProject);
      Assert.Equal(TestStartupMode.StartPage, group.GetValue("StartupAction"));
      changes.Clear();
      options.FinishEditGroup("Shell", true);

      OptionsChangedEventArgs change = Assert.Single(changes);
      Assert.Equal("Shell", change.OptionGroupId);
      Assert.Equal(TestStartupMode.LastProject, change.OptionGroup.GetValue("StartupAction"));
      Assert.Equal(TestStartupMode.LastProject, options.GetValue("Shell", "StartupAction"));

      edited = options.StartEditGroup("Shell");
      edited.SetValue("StartupAction", TestStartupMode.None);
      edited.SetValue("RecentCount", 3);
      changes.Clear();
      options.FinishEditGroup("Shell", false);

      Assert.Empty(changes);
      Assert.Equal(TestStartupMode.LastProject, options.GetValue("Shell", "StartupAction"));
      Assert.Equal(10, options.GetValue("Shell", "RecentCount"));
      Assert.Throws<InvalidOperationException>(() => options.FinishEditGroup("Shell", true));
    }

    [Fact]
    public void OptionsAreSavedAtUnloadAndReadAtLoad()
    {
      Register(new OptionService(OptionsFile));
      ServiceManager.Options.SetValue("Shell", "StartupAction", TestStartupMode.None);
      ServiceManager.Options.SetValue("Other", "ActiveShortcutScheme", "MSSMS");
      ServiceManager.UnloadAllServices(true);
      Assert.True(File.Exists(OptionsFile));

      OptionService service = new OptionService(OptionsFile);
      ServiceManager.RegisterService<IOptionService>(service);
      TestShellOptionGroup group = new TestShellOptionGroup();
      service.AddOptionGroup("Shell", group);
      Assert.Equal(TestStartupMode.None, ServiceManager.Options.GetValue("Shell", "StartupAction"));

      StudioShellOptionGroup late = new StudioShellOptionGroup();
      service.AddOptionGroup("Other", late);
      Assert.Equal("MSSMS", late.GetValue("ActiveShortcutScheme"));
    }
  }
}
