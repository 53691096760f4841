/*
 * Tracks which text editor is active, creates editor controls by type, passes text search on to
 * the active editor, and saves and restores editor bookmarks in project option XML. Load installs
 * a focus hook and creates the disposal handler. After that, any focus change on the thread or
 * disposal of the editor clears ActiveEditor once focus has left it, and every change raises
 * ActiveEditorChanged. Assignments to ActiveEditor made before Load attach no disposal handler,
 * because fActiveEditorWasDisposed is still null then.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using Devart.Common;
using Devart.Shell.Common;
using QWhale.Editor;

namespace Devart.Shell
{
  [Guid("AA296E15-3DF0-454a-B6D0-15A68DEBDCF0")]
  public class TextEditorService : ITextEditorService, IService, ITextSearchProvider, IDisposable, IPersistProjectOptions
  {
    private ITextEditor fActiveEditor;
    /// <summary>
    /// Created once in Load and reused, so the same delegate instance can be detached from an old
    /// editor and attached to a new one.
    /// </summary>
    private EventHandler fActiveEditorWasDisposed;
    private FocusChanger fFocusChanger;

    private EventHandler fActiveEditorChanged;
    public TextEditorService()
    {
    }

    /// <summary>
    /// On the finalizer path only the disposed flag is set; ActiveEditor is not touched.
    /// </summary>
    ~TextEditorService()
    {
      Dispose(false);
    }

    bool disposed = false;
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    private void Dispose(bool disposing)
    {
      if (!disposed)
      {
        if (disposing)
        {
          // Clearing the editor detaches the disposal handler and raises ActiveEditorChanged if an
          // editor was active.
          ActiveEditor = null;
        }      
        disposed = true;
      }
    }    

    public ITextEditor ActiveEditor
    {
      get
      {
        return fActiveEditor;
      }

      set
      {
        // Only a change of reference does any work. For example, assigning the same editor twice
        // raises the event once.
        if (fActiveEditor != value)
        {
          // The handler moves from the old editor to the new one, so only the current editor's
          // disposal can clear ActiveEditor.
          if (fActiveEditor is Control)
            ((Control) fActiveEditor).Disposed -= fActiveEditorWasDisposed;

          fActiveEditor = value;

          if (fActiveEditor is Control)
            ((Control) fActiveEditor).Disposed += fActiveEditorWasDisposed;

          OnActiveEditorChanged();
        }
      }
    }


    /// <summary>
    /// Each rich editor type gets a help keyword when it has a HelpContext, plus a popup menu id.
    /// SQL, SqlQuery and CodeEditor all yield a CodeTextEditor with the code editor menu.
    /// </summary>
    public virtual object CreateEditor(TextEditorType editorType, IDocumentView view = null)
    {
      switch (editorType)
      {
        case TextEditorType.TextEditor:
          {
            TextEditor ed = new TextEditor(view);
            if (ed.HelpContext != null)
            ed.HelpContext.Keywords.Add(new HelpKeyword(CommonHelpKeywords.TextEditor, HelpKeywordUsage.Text));
            ((IPropertyProvider) ed).SetProperty("PopupMenuId", "PopupTextEditor");
            return ed;
          }

        case TextEditorType.XmlEditor:
          {

            XmlTextEditor ed = new XmlTextEditor(view);
            if (ed.HelpContext != null)
            ed.HelpContext.Keywords.Add(new HelpKeyword(CommonHelpKeywords.XmlEditor, HelpKeywordUsage.Text));
            ((IPropertyProvider)ed).SetProperty("PopupMenuId", "PopupTextEditor");
            return ed;
          }

        case TextEditorType.BasicXmlEditor:
          {
            QWhale.Editor.XMLEditor ed = new QWhale.Editor.XMLEditor(view);
            if (ed.HelpContext != null)
            ed.HelpContext.Keywords.Add(new HelpKeyword(CommonHelpKeywords.XmlEditor, HelpKeywordUsage.Text));
            ((IPropertyProvider) ed).SetProperty("PopupMenuId", "PopupTextEditor");

            return ed;
          }

        case TextEditorType.SQL:
        case TextEditorType.SqlQuery:
        case TextEditorType.CodeEditor:
          {
            CodeTextEditor ed = new CodeTextEditor(view);
            if (ed.HelpContext != null)
            ed.HelpContext.Keywords.Add(new HelpKeyword(CommonHelpKeywords.CodeEditor, HelpKeywordUsage.Text)); 
            ((IPropertyProvider)ed).SetProperty("PopupMenuId", "PopupCodeEditor");

            return ed;
          }

        case TextEditorType.SyntaxEditor:
          {
            AdvancedEditor ed = new AdvancedEditor(view);
            if (ed.HelpContext != null)
            ed.HelpContext.Keywords.Add(new HelpKeyword(CommonHelpKeywords.TextEditor, HelpKeywordUsage.Text));
            ((IPropertyProvider)ed).SetProperty("PopupMenuId", "PopupSyntaxEditor");
            return ed;
          }

        // Basic editors ignore the view and get neither a help keyword nor a popup menu id.
        case TextEditorType.BasicEditor:
          {
            Control ed = new BasicEditor();
            return ed;
          }

        case TextEditorType.BasicCodeEditor:
          {
            Control ed = new BasicCodeTextEditor();
            return ed;
          }

        // Any other enum value ends here, including values cast from out-of-range integers.
        default:
          throw new NotSupportedException("Specified editorType is not supported");
      }
    }

    #region IService Members

    /// <summary>
    /// Must run before Unload, since fFocusChanger is only created here.
    /// </summary>
    public void Load()
    {
      fFocusChanger = new FocusChanger();
      fFocusChanger.FocusChanged += new EventHandler(FocusChanged);

      fActiveEditorWasDisposed = new EventHandler(ActiveEditorWasDisposed);
    }

    /// <summary>
    /// The hook is released first; Dispose then clears ActiveEditor, which may raise
    /// ActiveEditorChanged one last time.
    /// </summary>
    public virtual void Unload()
    {
      fFocusChanger.Dispose();

      Dispose();
    }    

    #endregion

    #region Events

    public event EventHandler ActiveEditorChanged
    {
      add
      {
        EventHandler newDelegate;
        EventHandler comparand;
        EventHandler oldDelegate = fActiveEditorChanged;
        // Same lock-free compare-exchange loop as the focus event: it retries until the delegate
        // it read is still the stored one.
        do
        {
          comparand = oldDelegate;
          newDelegate = (EventHandler) Delegate.Combine(comparand, value);
          oldDelegate = Interlocked.CompareExchange(ref fActiveEditorChanged, newDelegate, comparand);
        }
        while ((ReferenceEquals(oldDelegate, comparand) == false));
      }

      remove
      {
        EventHandler newDelegate;
        EventHandler comparand;
        EventHandler oldDelegate = fActiveEditorChanged;
        do
        {
          comparand = oldDelegate;
          newDelegate = (EventHandler) Delegate.Remove(comparand, value);
          oldDelegate = Interlocked.CompareExchange(ref fActiveEditorChanged, newDelegate, comparand);
        }
        while ((ReferenceEquals(oldDelegate, comparand) == false));
      }
    }
    #endregion   

    #region ITextSearchProvider Members

    public int ItemCount
    {
      get
      {
        // No active editor, or an editor without a search target, counts as zero items.
        if (SearchTarget == null)
          return 0;
        else	
          return SearchTarget.ItemCount;
      }
    }

    public ITextSearchProvider NextTarget
    {
      get
      {
        // No chained provider follows this one.
        return null;
      }
    }

    public ITextSearchProvider SearchTarget
    {
      get
      {
        // The active editor is expected to implement ITextSearchProvider; its own target is
        // returned, so searches always act on the currently active editor.
        if (fActiveEditor != null)
          return (fActiveEditor as ITextSearchProvider).SearchTarget;
        else
          return null;
      }
    }

    #endregion    

    /// <summary>
    /// Reads children until the end tag of the enclosing element. Only Bookmarks is accepted, and
    /// any other tag throws XmlException. The method always returns true.
    /// </summary>
    public bool LoadProjectOptions(XmlTextReader reader)
    {
      while (reader.Read())
      {
        if (reader.NodeType == XmlNodeType.EndElement)
          break;

        if (reader.Name == "Bookmarks")
        {
          // An empty Bookmarks element has no children to read, so the inner loop is skipped.
          while (!reader.IsEmptyElement && reader.Read())
          {
            if (reader.NodeType == XmlNodeType.EndElement)
            {
              XmlHelper.CheckTag(reader, "Bookmarks", true);
              break;
            }

            XmlHelper.CheckTag(reader, "Document", false);
            string moniker = reader.GetAttribute("Moniker");
            ITextEditor ed = null;
            // A bookmark entry is still read through to its end when the document is not open; it
            // is just not applied, because ed stays null.
            IDocument doc = ServiceManager.Documents.FindDocument(moniker);

            if (doc != null)
            {
              IDocumentView view = doc.Window == null ? null : doc.Window.Views.Find("Text");
              if (view != null)
                ed = view.Control as ITextEditor;

              // The Code view is tried when the Text view is missing or its control is not an
              // ITextEditor.
              if (ed == null)
              {
                view = doc.Window == null ? null : doc.Window.Views.Find("Code");
                if (view != null)
                  ed = view.Control as ITextEditor;
              }
            }  

            while (reader.Read())
            {
              if (reader.NodeType == XmlNodeType.EndElement)
              {
                XmlHelper.CheckTag(reader, "Document", true);
                break;
              } 
              
              XmlHelper.CheckTag(reader, "Bookmark", false);
              string line = reader.GetAttribute("Line");
              string chr = reader.GetAttribute("Character");

              int l;
              int c;

              // Entries with a missing or unparsable Line or Character are skipped after tracing
              // the error; the remaining bookmarks are still read.
              if (ed != null && !string.IsNullOrEmpty(line) && !string.IsNullOrEmpty(chr))
              {
                try
                {
                  l = int.Parse(line, CultureInfo.InvariantCulture);
                  c = int.Parse(chr, CultureInfo.InvariantCulture);
                }
                catch (FormatException e)  
                {
                  Tracer.WriteException(e);
                  continue;
                }
                catch (OverflowException e)
                {
                  Tracer.WriteException(e);
                  continue;
                }

                if (l < ed.LinesCount && (c == 0 || c < ed.GetLineLength(l)))
                  (ed as BaseEditor).Bookmarks.SetBookMark(new Point(c, l), Int32.MaxValue);
              }              
            }
          }
        }
        else
          throw new XmlException(string.Format(CultureInfo.CurrentCulture, "Unexpected tag '{0}'.", reader.Name));        
      }

      return true;
    }

    /// <summary>
    /// Returns false and writes nothing when no open document has bookmarks, so the caller can
    /// leave the element out.
    /// </summary>
    public bool SaveProjectOptions(XmlTextWriter writer)
    {
      Hashtable tbl = new Hashtable();

      if (ServiceManager.Documents.Count > 0)
      {
        foreach (IDocument doc in ServiceManager.Documents)
        {                              
          BaseEditor ed = null;   

          // The Code view is only consulted when the document has no Text view at all.
          IDocumentView view = doc.Window == null ? null : doc.Window.Views.Find("Text");
          if (view != null)
            ed = view.Control as BaseEditor;
          else
          {
            view = doc.Window == null ? null : doc.Window.Views.Find("Code");
            if (view != null)          
              ed = view.Control as BaseEditor;
          }

          if (ed != null && ed.Bookmarks.Count > 0)
            tbl.Add(doc, ed.Bookmarks);            
        }
      }

      if (tbl.Count == 0)
        return false;

      writer.WriteStartElement("Bookmarks");

      foreach (IDocument doc in tbl.Keys)
      {   
        writer.WriteStartElement("Document");
        writer.WriteAttributeString("Moniker", doc.Moniker);

        foreach (QWhale.Editor.TextSource.IBookMark bookmark in tbl[doc] as QWhale.Editor.TextSource.IBookMarks)
        {
          writer.WriteStartElement("Bookmark");
          // Written with the invariant culture so that LoadProjectOptions can parse the numbers
          // back in any locale.
          writer.WriteAttributeString("Line", bookmark.Line.ToString(CultureInfo.InvariantCulture));
          writer.WriteAttributeString("Character", bookmark.Pos.ToString(CultureInfo.InvariantCulture));
          writer.WriteEndElement();
        }      
      
        writer.WriteEndElement();
      }
      writer.WriteEndElement();
      return true;
    }

    /// <summary>
    /// Runs on every focus message of the thread. The active editor is kept only while focus is
    /// inside it or one of its children.
    /// </summary>
    protected virtual void OnFocusChanged()
    {
      Control ed = (ActiveEditor as Control);
      if(ed != null && !ed.ContainsFocus)
        ActiveEditor = null;
    }

    private void OnActiveEditorChanged()
    {
      if (fActiveEditorChanged != null)
        fActiveEditorChanged(this, EventArgs.Empty);
    }

    private void ActiveEditorWasDisposed(object sender, EventArgs e)
    {
      ActiveEditor = null;
    }

    private void FocusChanged(object sender, EventArgs e)
    {
      OnFocusChanged();
    }
  }
}
