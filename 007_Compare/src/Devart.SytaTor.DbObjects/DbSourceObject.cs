using System;
using System.Linq;

namespace Devart.SytaTor.DbObjects
{
  public static class DbSourceObject
  {
    private static readonly string[] SourceObjectTypes = { "View", "Procedure", "Function", "Trigger", "Event", "Package", "PackageBody" };

    public static bool IsSourceObject(string objectType)
    {
      return SourceObjectTypes.Contains(objectType, StringComparer.OrdinalIgnoreCase);
    }
  }
}
