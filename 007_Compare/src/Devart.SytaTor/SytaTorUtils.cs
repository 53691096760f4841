using System.Collections.Generic;
using Devart.Shell;

namespace Devart.SytaTor
{
  public static class SytaTorUtils
  {
    public static void ShowNotSupportedMessage(string feature)
    {
      Compare.CompareUtils.ShowNotSupportedMessage(ServiceManager.Shell.ProductInfo, feature);
    }

    public static T GetOptionValue<T>(IOptionGroup options, string name, T defaultValue)
    {
      return options != null && options.IsOptionSupported(name) ? options.GetValue<T>(name) : defaultValue;
    }

    private static readonly Dictionary<string, string[]> TypeNames = new Dictionary<string, string[]>
    {
      { "Table", new[] { "Table", "Tables" } },
      { "View", new[] { "View", "Views" } },
      { "Column", new[] { "Column", "Columns" } },
      { "Index", new[] { "Index", "Indexes" } },
      { "Trigger", new[] { "Trigger", "Triggers" } },
      { "Procedure", new[] { "Procedure", "Procedures" } },
      { "Function", new[] { "Function", "Functions" } },
      { "Data", new[] { "Data", "Data" } }
    };

    public static string GetStringResourceByType(string typeName)
    {
      return GetStringResourceByType(typeName, false);
    }

    public static int GetImageByType(string typeName)
    {
      int index = 0;
      foreach (string name in TypeNames.Keys)
      {
        if (name == typeName)
          return index;
        index++;
      }
      return -1;
    }

    public static string GetStringResourceByType(string typeName, bool plural)
    {
      string[] names;
      return typeName != null && TypeNames.TryGetValue(typeName, out names) ? names[plural ? 1 : 0] : typeName;
    }

    public static string GetShortcut(string context, Devart.Shell.ICommand command)
    {
      return ServiceManager.Shortcuts.GetShortcut(context, command);
    }

    public static IDataConnection GetCurrentConnection(bool openConnection)
    {
      IDataConnection connection = DataConnectionUtils.GetCurrentConnection();
      if (openConnection && connection?.ConnectionSupport != null && !connection.ConnectionSupport.IsOpen)
        connection.ConnectionSupport.Open();
      return connection;
    }

    public static T GetOptionValue<T>(IOptionGroup options, string name)
    {
      return GetOptionValue(options, name, default(T));
    }
  }
}
