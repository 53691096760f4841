using System.Collections.Generic;
using System.Drawing;
using Devart.Shell.Internal;
using Devart.Shell.LanguageService;
using QWhale.Editor.TextSource;

namespace Devart.Shell
{
  public class BaseEditor : EditHandler, ITextEditor, IPropertyProvider, ITextSearchProvider
  {
    private readonly Dictionary<string, object> properties = new Dictionary<string, object>();
    private readonly TextUndoManager undoManager;
    private IHelpContext helpContext;

    public BaseEditor(IDocumentView view)
    {
      DocumentView = view;
      Source = new Internal.CustomTextSource();
      Source.ActiveEdit = this;
      Outlining = new CollapsibleArea(this);
      undoManager = new TextUndoManager(Source);
    }

    public IDocumentView DocumentView { get; private set; }

    public IHelpContext HelpContext
    {
      get
      {
        if (helpContext == null && ServiceManager.Help != null)
          helpContext = ServiceManager.Help.CreateEmptyHelpContext();
        return helpContext;
      }
    }

    public IBookMarks Bookmarks
    {
      get { return Source.BookMarks; }
    }

    public TextUndoManager UndoManager
    {
      get { return undoManager; }
    }

    public override void Undo()
    {
      undoManager.UndoTo(null);
    }

    public override void Redo()
    {
      undoManager.RedoTo(null);
    }

    protected override void OnGotFocus(System.EventArgs e)
    {
      base.OnGotFocus(e);
      var service = ServiceManager.TextEditors as TextEditorService;
      if (service != null)
        service.ActiveEditor = this;
    }

    #region ITextEditor Members

    public Point CaretPosition
    {
      get { return Position; }
      set { Position = value; }
    }

    public int LinesCount
    {
      get { return Source.Lines.Count; }
    }

    public int GetLineLength(int line)
    {
      return Source.Lines[line].Length;
    }

    public void SetScrollPosition(bool vertical, int position)
    {
      Position = vertical ? new Point(0, position) : new Point(position, Position.Y);
      ScrollToCaret();
    }

    #endregion

    #region IPropertyProvider Members

    public bool IsPropertySupported(string propertyName)
    {
      return properties.ContainsKey(propertyName);
    }

    public object GetProperty(string propertyName)
    {
      object value;
      return properties.TryGetValue(propertyName, out value) ? value : null;
    }

    public void SetProperty(string propertyName, object value)
    {
      properties[propertyName] = value;
    }

    #endregion

    #region ITextSearchProvider Members

    public int ItemCount
    {
      get { return 1; }
    }

    public ITextSearchProvider NextTarget
    {
      get { return null; }
    }

    public ITextSearchProvider SearchTarget
    {
      get { return this; }
    }

    #endregion
  }
}
