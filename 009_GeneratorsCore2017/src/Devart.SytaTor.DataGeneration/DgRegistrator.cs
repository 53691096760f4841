using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.DataGeneration
{
  public class DgRegistrator : IDgRegistrator
  {
    private readonly Lazy<List<Type>> generatorTypes;

    public DgRegistrator(IIocContainer container)
    {
      Container = container;
      generatorTypes = new Lazy<List<Type>>(() => MiscUtils.GetLoadableTypes(GetType().Assembly).Where(t => IsGeneratorType(t) && IsProviderGenerator(t)).ToList());
    }

    public IIocContainer Container { get; private set; }

    protected virtual string ProviderName
    {
      get { return null; }
    }

    protected virtual string GetDataTypeName(DgColumnType columnType)
    {
      return columnType.Name;
    }

    public virtual GeneratorInfo GetGeneratorInfo(DgColumn column, string generatorName = null)
    {
      IEnumerable<Type> types = GetGeneratorTypes(column.DataType);
      if (!string.IsNullOrEmpty(generatorName))
        types = types.Where(t => t.Name == generatorName || t.FullName == generatorName);

      var candidates = types.Select(t => new { Type = t, Pattern = t.GetCustomAttributes<DgMatchPatternAttribute>(true).Where(p => IsMatch(p, column)).OrderByDescending(p => p.Priority).FirstOrDefault() })
        .Where(c => c.Pattern != null || !string.IsNullOrEmpty(generatorName))
        .OrderByDescending(c => c.Pattern != null ? c.Pattern.Priority : 0)
        .ThenByDescending(c => IsBaseGenerator(c.Type))
        .ThenBy(c => c.Type.GetCustomAttributes<DgGeneratedTypeAttribute>(false).Count())
        .ThenBy(c => c.Type.Name, StringComparer.Ordinal)
        .FirstOrDefault();
      if (candidates == null)
        return null;

      return CreateGeneratorInfo(candidates.Type, candidates.Pattern != null ? candidates.Pattern.Priority : 0);
    }

    public IEnumerable<GeneratorInfo> GetGeneratorInfos(DgColumn column)
    {
      return GetGeneratorTypes(column.DataType).OrderBy(t => t.Name, StringComparer.Ordinal).Select(t => CreateGeneratorInfo(t, 0)).ToList();
    }

    private static GeneratorInfo CreateGeneratorInfo(Type generatorType, int priority)
    {
      DgOptionsTypeAttribute options = generatorType.GetCustomAttribute<DgOptionsTypeAttribute>(true);
      return new GeneratorInfo(generatorType, options != null ? options.OptionsType : null, priority);
    }

    public bool HasRegisteredGenerators(DgColumnType columnType)
    {
      return GetGeneratorTypes(columnType).Any();
    }

    public IGeneratorOptions CreateOptions(GeneratorInfo generatorInfo, DgColumn column, DgSettings settings)
    {
      Type type = generatorInfo.OptionsType;
      ConstructorInfo withContainer = type.GetConstructor(new[] { typeof(IIocContainer), typeof(DgColumn) });
      if (withContainer != null)
      {
        GeneratorOptions options = (GeneratorOptions)withContainer.Invoke(new object[] { Container, column });
        options.Assign(column, settings);
        return options;
      }

      ConstructorInfo withSettings = type.GetConstructor(new[] { typeof(DgColumn), typeof(DgSettings) });
      if (withSettings != null)
      {
        GeneratorOptions options = (GeneratorOptions)FormatterServices.GetUninitializedObject(type);
        options.Container = Container;
        withSettings.Invoke(options, new object[] { column, settings });
        return options;
      }

      GeneratorOptions created = (GeneratorOptions)Activator.CreateInstance(type);
      created.Container = Container;
      created.Assign(column, settings);
      return created;
    }

    public object CreateGenerator(GeneratorInfo generatorInfo, IGeneratorOptions options)
    {
      return Activator.CreateInstance(generatorInfo.GeneratorType, options);
    }

    private IEnumerable<Type> GetGeneratorTypes(DgColumnType columnType)
    {
      string typeName = GetDataTypeName(columnType);
      return generatorTypes.Value.Where(t => t.GetCustomAttributes<DgGeneratedTypeAttribute>(false).Any(a => string.Equals(a.TypeName, typeName, StringComparison.OrdinalIgnoreCase)));
    }

    private static bool IsGeneratorType(Type type)
    {
      return type.IsClass && !type.IsAbstract && type.IsDefined(typeof(DgGeneratedTypeAttribute), false) && !type.IsDefined(typeof(DgRegisterIgnoreAttribute), false)
        && type.GetConstructors().Any(c => c.GetParameters().Length == 1 && typeof(IGeneratorOptions).IsAssignableFrom(c.GetParameters()[0].ParameterType));
    }

    private bool IsProviderGenerator(Type type)
    {
      return ProviderName == null || (type.Namespace ?? string.Empty).Split('.').Contains(ProviderName);
    }

    private static bool IsBaseGenerator(Type type)
    {
      DgInfoAttribute info = type.GetCustomAttribute<DgInfoAttribute>(true);
      return info != null && info.IsBaseGenerator;
    }

    private static bool IsMatch(DgMatchPatternAttribute pattern, DgColumn column)
    {
      if (!IsMatch(pattern.Table, column.Table != null ? column.Table.Name : string.Empty) || !IsMatch(pattern.Column, column.Name))
        return false;
      if (pattern.MinIntPart > 0)
      {
        int digits = column.DataType.Precision ?? column.DataType.Length;
        if (digits - (column.DataType.Scale ?? 0) < pattern.MinIntPart)
          return false;
      }
      return true;
    }

    private static bool IsMatch(string pattern, string value)
    {
      return string.IsNullOrEmpty(pattern) || Regex.IsMatch(value ?? string.Empty, "^(?:" + pattern + ")$", RegexOptions.IgnoreCase);
    }
  }
}
