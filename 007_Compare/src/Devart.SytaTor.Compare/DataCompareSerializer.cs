using System.Linq;
using System.Xml;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public class DataCompareSerializer : CompareSerializer
  {
    protected override string RootElementName
    {
      get { return "DataComparison"; }
    }

    protected override void WriteObjects(XmlWriter writer, IStorageComparison comparison)
    {
      writer.WriteStartElement("ComparisonKeys");
      foreach (DataComparisonObject item in comparison.Mapper.ComparisonObjects.OfType<DataComparisonObject>().Where(o => o.UniqueKey != null))
      {
        writer.WriteStartElement("Object");
        writer.WriteAttributeString("Source", item.Source.Name);
        writer.WriteAttributeString("Target", item.Target.Name);
        writer.WriteAttributeString("Key", item.UniqueKey);
        writer.WriteAttributeString("Columns", string.Join(",", item.KeyColumns));
        if (!string.IsNullOrEmpty(item.SourceSqlFilter))
          writer.WriteAttributeString("SourceFilter", item.SourceSqlFilter);
        if (!string.IsNullOrEmpty(item.TargetSqlFilter))
          writer.WriteAttributeString("TargetFilter", item.TargetSqlFilter);
        writer.WriteEndElement();
      }
      writer.WriteEndElement();
    }

    protected override void ReadObjects(XmlElement root, IStorageComparison comparison)
    {
      foreach (XmlElement element in root.SelectNodes("ComparisonKeys/Object"))
      {
        DataComparisonObject item = new DataComparisonObject(new DbTable { Name = element.GetAttribute("Source") }, new DbTable { Name = element.GetAttribute("Target") });
        string key = element.GetAttribute("Key");
        string[] columns = element.GetAttribute("Columns").Split(',');
        if (key == DataComparisonObject.CustomKey)
          item.KeyColumns.AddRange(columns);
        else
          item.UniqueKeys[key] = columns;
        item.SetUniqueKey(key, false);
        item.SourceSqlFilter = element.HasAttribute("SourceFilter") ? element.GetAttribute("SourceFilter") : null;
        item.TargetSqlFilter = element.HasAttribute("TargetFilter") ? element.GetAttribute("TargetFilter") : null;
        comparison.Mapper.ComparisonObjects.Add(item);
      }
    }
  }
}
