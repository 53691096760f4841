using System;
using System.Collections.Generic;

namespace Devart.SytaTor.Compare
{
  public class CompareHelper
  {
    private readonly Dictionary<string, CollationInfo> collations = new Dictionary<string, CollationInfo>(StringComparer.OrdinalIgnoreCase);

    public CollationInfo FindCollationInfo(string collation)
    {
      if (string.IsNullOrEmpty(collation))
        return null;

      CollationInfo info;
      if (!collations.TryGetValue(collation, out info))
      {
        int separator = collation.IndexOf('_');
        string charset = separator > 0 ? collation.Substring(0, separator) : collation;
        bool caseSensitive = collation.EndsWith("_cs", StringComparison.OrdinalIgnoreCase) || collation.EndsWith("_bin", StringComparison.OrdinalIgnoreCase);
        info = new CollationInfo(collation, charset, caseSensitive);
        collations.Add(collation, info);
      }
      return info;
    }
  }
}
