using System.Windows.Forms;
using QWhale.Editor.TextSource;

namespace Devart.Shell
{
  public class TextEditorDocumentBase
  {
    public TextEditorDocumentBase(IDocumentView documentView)
      : this(documentView, TextEditorType.TextEditor)
    {
    }

    protected TextEditorDocumentBase(IDocumentView documentView, TextEditorType editorType)
    {
      DocumentView = documentView;
      Editor = (BaseEditor)ServiceManager.TextEditors.CreateEditor(editorType, documentView);
      Editor.Dock = DockStyle.Fill;
    }

    public IDocumentView DocumentView { get; private set; }

    public BaseEditor Editor { get; private set; }

    public string Text
    {
      get { return Editor.Source.Text; }
    }

    public int TextLength
    {
      get { return Editor.Source.Text.Length; }
    }

    public void StartCompoundAction(string name)
    {
      ((TextSource)Editor.Source).BeginGroupOperation(name);
    }

    public void FinishCompoundAction()
    {
      ((TextSource)Editor.Source).EndGroupOperation();
    }

    public virtual void Load(string fileName)
    {
      Editor.Source.Lines.LoadFile(fileName);
      Editor.Source.ClearUndo();
      Editor.Source.ClearRedo();
    }

    public virtual void Save(string fileName)
    {
      Editor.Source.Lines.SaveFile(fileName);
    }
  }
}
