namespace Devart.SytaTor.SqlComplete.Core.Features.Common.Generators
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Devart.Shell;
  using Devart.Shell.Common;
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Features.Common.Options;

  public class NameGenerator
  {
    protected readonly SqlCompleteOptionGroup options;
    protected readonly SqlNameConverter nameConverter = new SqlNameConverter();
    protected readonly NameFormatter formatter;

    public NameGenerator(IIocContainer container)
    {
      options = container.Resolve<SqlCompleteOptionGroup>();
      formatter = new NameFormatter(options);
    }

    protected StringComparison IdentifierLiteralProcessing
    {
      get { return StringComparison.OrdinalIgnoreCase; }
    }

    public string GenerateDeclaration(IDeclaration declaration, GenerationSettings settings)
    {
      return GenerateDeclarationInternal(declaration, settings);
    }

    protected virtual string GenerateDeclarationInternal(IDeclaration declaration, GenerationSettings settings)
    {
      if (declaration.Type == DeclarationType.Column && NeedFullName(settings) && IsValidColumnParent(declaration.Parent))
        return Generate(settings, QuotationBehavior.None, new NamePart(declaration.Parent), new NamePart(declaration));
      if (NeedFullName(settings) && !IsVariableOrParameter(declaration.Type))
        return Generate(settings, QuotationBehavior.None, GetFullNameParts(declaration, settings).ToArray());
      return Generate(settings, QuotationBehavior.None, new NamePart(declaration));
    }

    protected string Generate(GenerationSettings settings, QuotationBehavior behavior, params NamePart[] parts)
    {
      return string.Join(".", parts.Select(part => Quote(part.Name, behavior)));
    }

    private string Quote(string name, QuotationBehavior behavior)
    {
      if (behavior == QuotationBehavior.Never || name.StartsWith("@") || name.StartsWith("#"))
        return name;
      if (behavior == QuotationBehavior.Always || options.QuoteIdentifiers)
        return nameConverter.QuoteName(name);
      return nameConverter.Validate(name, ValidateOptions.QuoteableIdentifier, null);
    }

    protected string GetDefaultDatabase(GenerationSettings settings)
    {
      IDefaultNameMap defaultOwners = settings.GetValueOrDefault<IDefaultNameMap>("DefaultOwners");
      return defaultOwners != null ? defaultOwners.GetCurrentOwner(DeclarationType.Database) : null;
    }

    protected List<NamePart> GetFullNameParts(IDeclaration declaration, GenerationSettings settings)
    {
      List<NamePart> parts = new List<NamePart>();
      for (IDeclaration current = declaration; current != null; current = current.Parent)
        parts.Insert(0, new NamePart(current));
      int count = GetDatabasePartsCount(declaration, settings.GetValueOrDefault<QualificationType>("QualificationType"));
      if (count > 1 && parts.Count > count)
        parts.RemoveRange(0, parts.Count - count);
      return parts;
    }

    protected virtual int GetDatabasePartsCount(IDeclaration declaration, QualificationType type)
    {
      return type == QualificationType.Full ? int.MaxValue : 2;
    }

    protected virtual bool IsValidColumnParent(IDeclaration parent)
    {
      return parent != null && (parent.Type == DeclarationType.Table || parent.Type == DeclarationType.View || parent.Type == DeclarationType.Alias
        || parent.Type == DeclarationType.CteTable);
    }

    protected bool IsVariableOrParameter(BitSet type)
    {
      return type == DeclarationType.Variable || type == DeclarationType.Parameter;
    }

    protected bool NeedFullName(GenerationSettings settings)
    {
      return settings.GetValueOrDefault<QualificationType>("QualificationType") != QualificationType.None;
    }
  }
}
