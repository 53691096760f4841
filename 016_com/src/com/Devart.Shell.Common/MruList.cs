using System.Collections.Generic;
using Microsoft.Win32;

namespace Devart.Shell.Common
{
  public class MruList
  {
    private readonly List<string> itemList = new List<string>();

    public int MaxCount { get; set; }

    public string ItemName { get; set; }

    public List<string> ItemList
    {
      get { return itemList; }
    }

    public void AddItem(string item)
    {
      itemList.Remove(item);
      itemList.Insert(0, item);
      if (MaxCount > 0 && itemList.Count > MaxCount)
        itemList.RemoveRange(MaxCount, itemList.Count - MaxCount);
    }

    public void RemoveItem(string item)
    {
      ItemList.Remove(item);
    }

    public void LoadFromRegistry(RegistryKey key, string subKeyName)
    {
      itemList.Clear();
      using (RegistryKey subKey = key.OpenSubKey(subKeyName))
      {
        if (subKey == null)
          return;
        for (int i = 0; MaxCount <= 0 || i < MaxCount; i++)
        {
          string item = subKey.GetValue(ItemName + i) as string;
          if (item == null)
            break;
          itemList.Add(item);
        }
      }
    }

    public void SaveToRegistry(RegistryKey key, string subKeyName)
    {
      key.DeleteSubKeyTree(subKeyName, false);
      using (RegistryKey subKey = key.CreateSubKey(subKeyName))
      {
        for (int i = 0; i < itemList.Count; i++)
          subKey.SetValue(ItemName + i, itemList[i]);
      }
    }
  }
}
