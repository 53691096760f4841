namespace Devart.SytaTor.DeclarationRepository
{
  using System;
  using System.Collections.Generic;
  using Devart.Shell.Common;

  public class DefaultNameMap : IDefaultNameMap, ICloneable
  {
    private readonly Dictionary<BitSet, string> owners = new Dictionary<BitSet, string>();
    private readonly StringComparison comparison;

    public DefaultNameMap(bool caseSensitive)
    {
      comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
    }

    public string GetCurrentOwner(BitSet type)
    {
      string name;
      return owners.TryGetValue(type, out name) ? name : null;
    }

    public void SetCurrentOwner(BitSet type, string name)
    {
      owners[type] = name;
    }

    public bool IsDefaultOwner(BitSet type, string name)
    {
      return string.Equals(GetCurrentOwner(type), name, comparison);
    }

    public object Clone()
    {
      DefaultNameMap clone = new DefaultNameMap(comparison == StringComparison.Ordinal);
      foreach (KeyValuePair<BitSet, string> owner in owners)
        clone.owners.Add(owner.Key, owner.Value);
      return clone;
    }
  }
}
