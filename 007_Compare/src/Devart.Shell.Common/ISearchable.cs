using System;
using System.Collections.Generic;
using System.Drawing;
using Devart.SytaTor;

namespace Devart.Shell.Common
{
  public interface ISearchable
  {
    FindReplaceOperations SupportedOperations { get; }

    string Moniker { get; }

    string DocumentView { get; }

    Guid EditorFactoryId { get; }

    string CurrentText { get; }

    ITargetSelection TargetSelection { get; }

    bool IsEmpty { get; }

    Rectangle ContentRect { get; }

    Rectangle ScreenRect { get; }

    bool Find(IFindReplaceParameters parameters);

    bool FindNext();

    bool FindAll(IFindReplaceParameters parameters, ISearchResultSet results);

    void HighlightMatch(TextSpan matchSpan);

    int MarkAll(IFindReplaceParameters parameters, bool clearPrevious);

    bool ReplaceCurrent(IFindReplaceParameters parameters);

    int ReplaceAll(IFindReplaceParameters parameters, ISearchResultSet results);

    void GoToResult(ISearchResult searchResult);

    void TrackResults(IList<ISearchResult> results);
  }
}
