namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using Devart.Shell.Common;
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.DeclarationRepository.SqlServer;

  public class CodeContext : ICodeContext
  {
    private static readonly List<char> noCharacters = new List<char>();
    private Dictionary<string, object> properties = new Dictionary<string, object>();
    private Predicate<KeywordItem> keywordFilter;

    public CodeContext(CodeContexts id, BitSet types)
      : this(id, types, null, null, null)
    {
    }

    public CodeContext(CodeContexts id, BitSet types, Predicate<KeywordItem> keywordFilter)
      : this(id, types, null, null, keywordFilter)
    {
    }

    public CodeContext(CodeContexts id, BitSet types, BitSet ownersTypes)
      : this(id, types, ownersTypes, null, null)
    {
    }

    public CodeContext(CodeContexts id, BitSet types, BitSet ownersTypes, BitSet parentTypes)
      : this(id, types, ownersTypes, parentTypes, null)
    {
    }

    public CodeContext(CodeContexts id, BitSet types, BitSet ownersTypes, BitSet parentTypes, Predicate<KeywordItem> keywordFilter)
    {
      Id = id;
      AllowedTypes = DeclarationType.None;
      OwnersTypeFilter = DeclarationType.None;
      ParentTypes = DeclarationType.None;
      AddType(types, ownersTypes, parentTypes, null, keywordFilter);
    }

    public static IServerTypesTree TypesTree { get; set; } = new SqlServerTypesTree();

    public CodeContexts Id { get; private set; }

    public BitSet AllowedTypes { get; private set; }

    public BitSet OwnersTypeFilter { get; private set; }

    public BitSet ParentTypes { get; private set; }

    public virtual List<char> ForbiddenAutoCommitCharacters
    {
      get { return noCharacters; }
    }

    public void AddType(BitSet types)
    {
      AddType(types, null, null, null, null);
    }

    public void AddType(BitSet types, BitSet ownersTypes)
    {
      AddType(types, ownersTypes, null, null, null);
    }

    public void AddType(BitSet types, Predicate<KeywordItem> keywordFilter)
    {
      AddType(types, null, null, null, keywordFilter);
    }

    public void AddType(BitSet types, BitSet ownersTypes, BitSet parentTypes, BitSet ownerParentTypes)
    {
      AddType(types, ownersTypes, parentTypes, ownerParentTypes, null);
    }

    public void AddType(BitSet types, BitSet ownersTypes, BitSet parentTypes, BitSet ownerParentTypes, Predicate<KeywordItem> keywordFilter)
    {
      AllowedTypes |= types;
      OwnersTypeFilter |= ownersTypes;
      ParentTypes |= parentTypes | ownerParentTypes;
      if (keywordFilter != null)
        this.keywordFilter = this.keywordFilter == null ? keywordFilter : (Predicate<KeywordItem>)Delegate.Combine(this.keywordFilter, keywordFilter);
    }

    public void RemoveTypes(BitSet types)
    {
      AllowedTypes &= ~types;
    }

    public void SetProperty(string name, object value)
    {
      properties[name] = value;
    }

    public T GetProperty<T>(string name)
    {
      object value;
      return properties.TryGetValue(name, out value) ? (T)value : default(T);
    }

    public bool IsKeywordAllowed(KeywordItem keyword)
    {
      return keywordFilter == null || keywordFilter.GetInvocationList().All(filter => ((Predicate<KeywordItem>)filter)(keyword));
    }

    public bool IsAllowed(IDeclaration declaration, ISyntaxContext syntaxContext, Point position)
    {
      return AllowedTypes.Contains(declaration.Type) && DeclarationFilterPredicate(declaration, syntaxContext, position);
    }

    public virtual bool DeclarationFilterPredicate(IDeclaration declaration, ISyntaxContext syntaxContext, Point position)
    {
      return true;
    }

    protected virtual void CopyTo(CodeContext codeContext)
    {
      codeContext.Id = Id;
      codeContext.AllowedTypes = AllowedTypes;
      codeContext.OwnersTypeFilter = OwnersTypeFilter;
      codeContext.ParentTypes = ParentTypes;
      codeContext.keywordFilter = keywordFilter;
      codeContext.properties = new Dictionary<string, object>(properties);
    }

    public virtual object Clone()
    {
      CodeContext context = (CodeContext)MemberwiseClone();
      CopyTo(context);
      return context;
    }
  }
}
