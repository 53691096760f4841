namespace Devart.SytaTor.SqlComplete.Core.Search
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using Devart.Shell;
  using Devart.Shell.Common;
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class SearchStrategyParameters
  {
    public SearchStrategyParameters(ISyntaxContext syntaxContext, ICodeContext codeContext, IList<CriteriaInfo> enteredName, IDefaultNameMap defaultOwners, ILocalOwners localOwners, Point position)
    {
      SyntaxContext = syntaxContext;
      CodeContext = codeContext;
      EnteredName = enteredName ?? new List<CriteriaInfo>();
      DefaultOwners = defaultOwners;
      LocalOwners = localOwners;
      Position = position;
    }

    public ISyntaxContext SyntaxContext { get; }

    public ICodeContext CodeContext { get; }

    public IList<CriteriaInfo> EnteredName { get; }

    public IDefaultNameMap DefaultOwners { get; }

    public ILocalOwners LocalOwners { get; }

    public Point Position { get; }
  }
}
