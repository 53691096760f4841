using System.Collections.Generic;
using System.Text.RegularExpressions;
using Devart.Shell;
using Devart.SytaTor.Integration;
using Devart.SytaTor.Integration.Interfaces;
using LicenseManagement;
using Xunit;

namespace Tests.Integration
{
  public class ObjectExplorerMenuTests
  {
    private class ExpiredLicense : global::Licensing.ILicenseInfo2
    {
      public string FileName => "expired.license";
      public int GetLicenseLevel() => 0;
      public bool IsActivated() => true;
      public bool Licensed => false;
      public int GetDaysLeft() => 0;
      public string Edition => "Pro";
      public string HardwareID => string.Empty;
      public k.LicenseKind Type => default(k.LicenseKind);
      public ILicenseOwner Owner => null;
      public IDictionary<object, object> GetPluginData() => new Dictionary<object, object>();
    }

    [Fact]
    public void MenuItemsAreDisabledWhenTheEvaluationHasExpired()
    {
      TestHost.Run(() =>
      {
        var item = new MenuItem("Generate Data", null, NodeType.Table, null, null);
        item.UpdateMenuCommandStatus(null);
        Assert.True(item.GetMenuItems()[0].Enabled);
        try
        {
          LicenseManager2.SetLicense(new ExpiredLicense());
          item.UpdateMenuCommandStatus(null);
          Assert.False(item.GetMenuItems()[0].Enabled);
        }
        finally
        {
          LicenseManager2.SetLicense(null);
        }
      });
    }

    [Fact]
    public void MenuItemMatchesTheNodesOfItsTypeByUrn()
    {
      string table = new MenuItem("Generate Data", null, NodeType.Table, null, null).MatchPattern;
      string database = new MenuItem("Generate Data", null, NodeType.Database, null, null).MatchPattern;
      const string tableUrn = "Server[@Name='local']/Database[@Name='shop']/Table[@Name='orders' and @Schema='dbo']";
      const string databaseUrn = "Server[@Name='local']/Database[@Name='shop']";
      Assert.Matches(table, tableUrn);
      Assert.DoesNotMatch(table, databaseUrn);
      Assert.Matches(database, databaseUrn);
      Assert.DoesNotMatch(database, tableUrn);
      Assert.Throws<System.ArgumentException>(() => new MenuItem("x", null, NodeType.View, null, null).MatchPattern);
    }
  }
}
