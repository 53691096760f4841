using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Devart.SytaTor.Compare
{
  public abstract class CompareSerializer
  {
    public string FormatVersion
    {
      get { return "1.0"; }
    }

    public string DocumentVersion { get; private set; }

    protected abstract string RootElementName { get; }

    public void Serialize(XmlTextWriter writer, CompareSerializationSettings settings)
    {
      IStorageComparison comparison = settings.Comparison;
      writer.WriteStartElement(RootElementName);
      writer.WriteAttributeString("Version", FormatVersion);
      WriteProvider(writer, "Source", comparison.SourceProvider);
      WriteProvider(writer, "Target", comparison.TargetProvider);
      writer.WriteElementString("SourceToTargetDirection", comparison.SourceToTargetDirection.ToString(CultureInfo.InvariantCulture));
      writer.WriteStartElement("Mapping");
      foreach (KeyValuePair<string, string> mapping in comparison.Mapper.Mappings)
      {
        writer.WriteStartElement("Map");
        writer.WriteAttributeString("Source", mapping.Key);
        writer.WriteAttributeString("Target", mapping.Value);
        writer.WriteEndElement();
      }
      writer.WriteEndElement();
      writer.WriteStartElement("ExcludedObjects");
      foreach (string name in comparison.GetExcludedObjectNames())
      {
        writer.WriteStartElement("Object");
        writer.WriteAttributeString("Name", name);
        writer.WriteEndElement();
      }
      writer.WriteEndElement();
      WriteObjects(writer, comparison);
      if (settings.WriteCustomTag != null)
      {
        writer.WriteStartElement("Custom");
        settings.WriteCustomTag(writer);
        writer.WriteEndElement();
      }
      writer.WriteEndElement();
      writer.Flush();
    }

    protected virtual void WriteObjects(XmlWriter writer, IStorageComparison comparison)
    {
    }

    protected virtual void ReadObjects(XmlElement root, IStorageComparison comparison)
    {
    }

    private static void WriteProvider(XmlWriter writer, string name, IMetadataProvider provider)
    {
      if (provider == null)
        return;
      writer.WriteStartElement(name);
      writer.WriteAttributeString("Type", provider.Type.ToString());
      writer.WriteAttributeString("Provider", provider.ConnectionSupport.Provider.ToString());
      writer.WriteAttributeString("Database", provider.SchemaName);
      writer.WriteAttributeString("ConnectionString", provider.ConnectionSupport.ConnectionString);
      writer.WriteEndElement();
    }

    public void Deserialize(XmlTextReader reader, CompareSerializationSettings settings)
    {
      try
      {
        XmlDocument document = new XmlDocument();
        document.Load(reader);
        XmlElement root = document.DocumentElement;
        if (root.Name != RootElementName)
          throw new InvalidOperationException(string.Format("The document is not a {0} document.", RootElementName));
        DocumentVersion = root.GetAttribute("Version");
        IStorageComparison comparison = settings.Comparison;
        comparison.SourceProvider = ReadProvider(root["Source"], settings);
        comparison.TargetProvider = ReadProvider(root["Target"], settings);
        if (root["SourceToTargetDirection"] != null)
          comparison.SourceToTargetDirection = bool.Parse(root["SourceToTargetDirection"].InnerText);
        foreach (XmlElement map in root.SelectNodes("Mapping/Map"))
          comparison.Mapper.MapComparisonObject(map.GetAttribute("Source"), map.GetAttribute("Target"));
        comparison.ExcludedObjects.Clear();
        foreach (XmlElement excluded in root.SelectNodes("ExcludedObjects/Object"))
          comparison.ExcludedObjects.Add(excluded.GetAttribute("Name"));
        ReadObjects(root, comparison);
        if (settings.ReadCustomTag != null && root["Custom"] != null)
        {
          foreach (XmlNode tag in root["Custom"].ChildNodes)
          {
            using (XmlReader tagReader = new XmlNodeReader(tag))
            {
              tagReader.Read();
              settings.ReadCustomTag(tagReader);
            }
          }
        }
      }
      catch (Exception ex)
      {
        throw new XmlSerializationException(ex, reader.LineNumber);
      }
    }

    private static IMetadataProvider ReadProvider(XmlElement element, CompareSerializationSettings settings)
    {
      if (element == null)
        return null;
      Guid provider = new Guid(element.GetAttribute("Provider"));
      if (Devart.Shell.ServiceManager.GetContainer(provider) == null)
        throw new InvalidProviderException(provider);
      string connectionString = element.GetAttribute("ConnectionString");
      DataConnectionSupport model = new DataConnectionSupport(provider, connectionString);
      IDataConnectionSupport connectionSupport = settings.CreateConnection != null ? settings.CreateConnection(model) : model;
      return new DatabaseMetadataProvider(connectionSupport, element.GetAttribute("Database"));
    }
  }
}
