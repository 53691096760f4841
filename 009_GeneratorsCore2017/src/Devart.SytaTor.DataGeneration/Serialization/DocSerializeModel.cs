using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DbObjects;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.DataGeneration.Serialization
{
  public static class DocSerializeModel
  {
    public const string DgenVersion = "7";

    private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
    private static readonly Lazy<Type[]> optionsTypes = new Lazy<Type[]>(() => MiscUtils.GetLoadableTypes(typeof(GeneratorOptions).Assembly)
      .Where(t => !t.IsAbstract && typeof(GeneratorOptions).IsAssignableFrom(t)).ToArray());

    public static XDocument Save(DgDocument document)
    {
      string connectionString = document.Settings.ConnectionSupport != null ? document.Settings.ConnectionSupport.ConnectionString : document.ConnectionString;
      XElement settings = new XElement("Settings",
        new XElement("ConnectionString", connectionString ?? string.Empty),
        new XElement("Provider", document.Provider.ToString()));
      WriteProperties(settings, document.Settings);
      XElement connectionModel = new XElement("ConnectionModel",
        new XElement("PropertyValue", new XAttribute("Name", "ConnectionString"), connectionString ?? string.Empty),
        new XElement("PropertyValue", new XAttribute("Name", "Database"), document.Provider.ToString()));
      XElement tables = new XElement("Tables", document.Tables.Select(SaveTable));
      return new XDocument(new XElement("DocSerializeModel", new XAttribute("Version", DgenVersion), new XAttribute(XNamespace.Xmlns + "xsi", Xsi), settings, connectionModel, tables));
    }

    public static void Load(XDocument xml, DgDocument document)
    {
      XElement settings = xml.Root.Element("Settings");
      if (settings != null)
        ReadProperties(settings, document.Settings);
      XElement connectionString = xml.Root.Elements("ConnectionModel").Elements("PropertyValue").FirstOrDefault(e => (string)e.Attribute("Name") == "ConnectionString");
      if (connectionString == null && settings != null)
        connectionString = settings.Element("ConnectionString");
      document.ConnectionString = connectionString != null ? connectionString.Value : null;

      IDgRegistrator registrator = document.Registrator;
      document.Tables.Clear();
      foreach (XElement element in xml.Root.Elements("Tables").Elements("Table"))
        document.Tables.Add(LoadTable(element, document.Settings, registrator));
    }

    private static XElement SaveTable(DgTable table)
    {
      return new XElement("Table",
        new XAttribute("Name", table.Name),
        new XAttribute("FullName", table.FullName ?? table.Name),
        table.DatabaseName != null ? new XAttribute("DatabaseName", table.DatabaseName) : null,
        new XAttribute("HasInsertTrigger", table.HasInsertTrigger),
        new XAttribute("CanTruncate", table.CanTruncate),
        table.Columns.Select(SaveColumn));
    }

    private static XElement SaveColumn(DgColumn column)
    {
      DbDataType nativeType = column.DataType.NativeType as DbDataType;
      XElement dataType = new XElement("DataType",
        new XAttribute("Name", column.DataType.Name ?? string.Empty),
        new XAttribute("Length", column.DataType.Length),
        column.DataType.Precision.HasValue ? new XAttribute("Precision", column.DataType.Precision.Value) : null,
        column.DataType.Scale.HasValue ? new XAttribute("Scale", column.DataType.Scale.Value) : null,
        nativeType != null ? new XAttribute("IsUnsigned", nativeType.IsUnsigned) : null,
        nativeType != null ? new XAttribute("IsBinary", nativeType.IsBinary) : null,
        nativeType != null && nativeType.Values != null ? nativeType.Values.Select(v => new XElement("Value", v)) : null);
      XElement element = new XElement("Column",
        new XAttribute("Name", column.Name),
        new XAttribute("Nullable", column.Nullable),
        new XAttribute("IsAutoIncrement", column.IsAutoIncrement),
        new XAttribute("IsUnique", column.IsUnique),
        new XAttribute("Supported", column.Supported),
        new XAttribute("IsTimestamp", column.IsTimestamp),
        new XAttribute("IsComputed", column.IsComputed),
        new XAttribute("IsReadOnly", column.IsReadOnly),
        new XAttribute("Included", column.Included),
        column.DefaultValue != null ? new XElement("DefaultValue", column.DefaultValue) : null,
        dataType);
      if (column.GeneratorInfo != null)
        element.Add(new XElement("Generator", column.GeneratorInfo.Name));
      if (column.Options != null)
      {
        XElement options = new XElement("GeneratorOptions", new XAttribute(Xsi + "type", column.Options.GetType().Name));
        WriteProperties(options, column.Options);
        element.Add(options);
      }
      return element;
    }

    private static DgTable LoadTable(XElement element, DgSettings settings, IDgRegistrator registrator)
    {
      DgTable table = new DgTable((string)element.Attribute("Name"), (string)element.Attribute("FullName"), (string)element.Attribute("DatabaseName"));
      table.CanTruncate = (bool?)element.Attribute("CanTruncate") ?? false;
      List<DgColumn> columns = new List<DgColumn>();
      foreach (XElement columnElement in element.Elements("Column"))
      {
        XElement typeElement = columnElement.Element("DataType");
        DbDataType dataType = new DbDataType
        {
          Name = (string)typeElement.Attribute("Name"),
          Length = (int?)typeElement.Attribute("Length") ?? 0,
          Precision = (int?)typeElement.Attribute("Precision"),
          Scale = (int?)typeElement.Attribute("Scale"),
          IsUnsigned = (bool?)typeElement.Attribute("IsUnsigned") ?? false,
          IsBinary = (bool?)typeElement.Attribute("IsBinary") ?? false,
          Values = typeElement.Elements("Value").Any() ? typeElement.Elements("Value").Select(v => v.Value).ToList() : null
        };
        DbColumn dbColumn = new DbColumn
        {
          Name = (string)columnElement.Attribute("Name"),
          DataType = dataType,
          Nullable = (bool?)columnElement.Attribute("Nullable") ?? false,
          IsAutoIncrement = (bool?)columnElement.Attribute("IsAutoIncrement") ?? false,
          DefaultValue = (string)columnElement.Element("DefaultValue")
        };
        DgColumn column = new DgColumn(table, dbColumn, (bool?)columnElement.Attribute("Supported") ?? true, (bool?)columnElement.Attribute("IsTimestamp"),
          (bool?)columnElement.Attribute("IsComputed"), (bool?)columnElement.Attribute("IsReadOnly"), null);
        column.IsUnique = (bool?)columnElement.Attribute("IsUnique") ?? false;
        column.Included = (bool?)columnElement.Attribute("Included") ?? true;
        columns.Add(column);
      }
      table.Initialize(columns, (bool?)element.Attribute("HasInsertTrigger") ?? false, new IDbColumnCollection[0]);
      if (registrator != null)
      {
        foreach (XElement columnElement in element.Elements("Column"))
          LoadGenerator(columnElement, columns.Single(c => c.Name == (string)columnElement.Attribute("Name")), settings, registrator);
      }
      return table;
    }

    private static void LoadGenerator(XElement element, DgColumn column, DgSettings settings, IDgRegistrator registrator)
    {
      string generatorName = (string)element.Element("Generator");
      if (generatorName == null)
        return;
      GeneratorInfo info = registrator.GetGeneratorInfo(column, generatorName) ?? registrator.GetGeneratorInfo(column);
      if (info == null)
        return;
      XElement optionsElement = element.Element("GeneratorOptions");
      Type optionsType = optionsElement != null ? FindOptionsType((string)optionsElement.Attribute(Xsi + "type")) : null;
      if (optionsType != null && optionsType != info.OptionsType)
        info = new GeneratorInfo(info.GeneratorType, optionsType, info.Priority);
      column.GeneratorInfo = info;
      if (info.OptionsType == null)
        return;
      column.Options = registrator.CreateOptions(info, column, settings);
      if (optionsElement != null)
        ReadProperties(optionsElement, column.Options);
    }

    private static Type FindOptionsType(string name)
    {
      if (string.IsNullOrEmpty(name))
        return null;
      return optionsTypes.Value.FirstOrDefault(t => t.Name == name);
    }

    private static IEnumerable<PropertyInfo> GetProperties(object value)
    {
      return value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
        .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && p.GetSetMethod() != null && !p.IsDefined(typeof(XmlIgnoreAttribute), true));
    }

    private static void WriteProperties(XElement element, object value)
    {
      foreach (PropertyInfo property in GetProperties(value))
      {
        object propertyValue = property.GetValue(value, null);
        if (propertyValue == null || element.Element(property.Name) != null)
          continue;
        Type itemType = GetListItemType(property.PropertyType);
        if (itemType != null && IsSimpleType(itemType))
          element.Add(new XElement(property.Name, ((IEnumerable)propertyValue).Cast<object>().Select(i => new XElement("Item", ToText(i)))));
        else if (IsSimpleType(property.PropertyType))
          element.Add(new XElement(property.Name, ToText(propertyValue)));
        else if (itemType == typeof(WeightedListItem))
          element.Add(WriteValue(property.Name, propertyValue));
        else if (property.PropertyType == typeof(object) && IsSimpleType(propertyValue.GetType()))
          element.Add(WriteValue(property.Name, propertyValue));
      }
    }

    private static void ReadProperties(XElement element, object value)
    {
      foreach (PropertyInfo property in GetProperties(value))
      {
        XElement propertyElement = element.Element(property.Name);
        if (propertyElement == null)
          continue;
        Type itemType = GetListItemType(property.PropertyType);
        if (itemType != null && IsSimpleType(itemType))
        {
          IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
          foreach (XElement item in propertyElement.Elements("Item"))
            list.Add(FromText(item.Value, itemType));
          property.SetValue(value, list, null);
        }
        else if (IsSimpleType(property.PropertyType))
          property.SetValue(value, FromText(propertyElement.Value, property.PropertyType), null);
        else if (itemType == typeof(WeightedListItem))
          property.SetValue(value, ReadValue(propertyElement) ?? new List<WeightedListItem>(), null);
        else if (property.PropertyType == typeof(object) && propertyElement.Attribute("Type") != null)
          property.SetValue(value, ReadValue(propertyElement), null);
      }
    }

    private static XElement WriteValue(string name, object value)
    {
      WeightedListRangeItem range = value as WeightedListRangeItem;
      if (range != null)
        return new XElement(name, WriteValue("From", range.From), WriteValue("To", range.To));
      IEnumerable<WeightedListItem> items = value as IEnumerable<WeightedListItem>;
      if (items != null)
        return new XElement(name, items.Select(i => new XElement("Item", new XAttribute("Weight", i.Weight), WriteValue("Value", i.Value))));
      return value != null && IsSimpleType(value.GetType()) ? new XElement(name, new XAttribute("Type", value.GetType().FullName), ToText(value)) : new XElement(name);
    }

    private static object ReadValue(XElement element)
    {
      if (element.Element("From") != null)
        return new WeightedListRangeItem(ReadValue(element.Element("From")), ReadValue(element.Element("To")));
      if (element.Element("Item") != null)
        return element.Elements("Item").Select(i => new WeightedListItem(ReadValue(i.Element("Value")), (int)i.Attribute("Weight"))).ToList();
      XAttribute type = element.Attribute("Type");
      return type != null ? FromText(element.Value, Type.GetType((string)type)) : null;
    }

    private static Type GetListItemType(Type type)
    {
      if (!type.IsGenericType || type.GetGenericArguments().Length != 1)
        return null;
      Type itemType = type.GetGenericArguments()[0];
      return typeof(IEnumerable).IsAssignableFrom(type) && type.IsAssignableFrom(typeof(List<>).MakeGenericType(itemType)) ? itemType : null;
    }

    private static bool IsSimpleType(Type type)
    {
      type = Nullable.GetUnderlyingType(type) ?? type;
      return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid);
    }

    private static string ToText(object value)
    {
      if (value is DateTime)
        return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
      if (value is TimeSpan)
        return XmlConvert.ToString((TimeSpan)value);
      if (value is float)
        return ((float)value).ToString("R", CultureInfo.InvariantCulture);
      if (value is double)
        return ((double)value).ToString("R", CultureInfo.InvariantCulture);
      return Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    private static object FromText(string text, Type type)
    {
      type = Nullable.GetUnderlyingType(type) ?? type;
      if (type.IsEnum)
        return Enum.Parse(type, text);
      if (type == typeof(DateTime))
        return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
      if (type == typeof(TimeSpan))
        return XmlConvert.ToTimeSpan(text);
      if (type == typeof(Guid))
        return new Guid(text);
      return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }
  }
}
