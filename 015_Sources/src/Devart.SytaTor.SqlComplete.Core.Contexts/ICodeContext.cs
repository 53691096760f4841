namespace Devart.SytaTor.SqlComplete.Core.Contexts
{
  using System;
  using System.Drawing;
  using Devart.Shell.Common;
  using Devart.SytaTor.DeclarationRepository;

  public interface ICodeContext : ICloneable
  {
    CodeContexts Id { get; }

    BitSet AllowedTypes { get; }

    BitSet OwnersTypeFilter { get; }

    BitSet ParentTypes { get; }

    void AddType(BitSet types);

    void AddType(BitSet types, BitSet ownersTypes);

    void RemoveTypes(BitSet types);

    void SetProperty(string name, object value);

    T GetProperty<T>(string name);

    bool IsKeywordAllowed(KeywordItem keyword);

    bool IsAllowed(IDeclaration declaration, ISyntaxContext syntaxContext, Point position);

    bool DeclarationFilterPredicate(IDeclaration declaration, ISyntaxContext syntaxContext, Point position);
  }
}
