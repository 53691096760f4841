// Stand-in for QWhale.Editor.SyntaxEdit (the QWhale editor control, not served), built on a WinForms TextBox so that the
// studio's Edit commands (TextBoxBase methods) work on it (on Windows; Mono's TextBoxBase.Undo uses its own buffer, and the source records
// that as an edit): the typed text goes into its TextSource, a change of the source
// (load, undo, redo, code) is shown in the box, Ctrl+Z/Ctrl+Y and EM_UNDO go to Undo/Redo, and a syntax parser lexer
// gives the outline ranges after each change. Painting of syntax colours and of collapsed regions is not done.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QWhale.Common;
using QWhale.Editor.TextSource;
using QWhale.Syntax;

namespace QWhale.Editor
{
  public interface ISelection
  {
    void SmartFormatDocument();
  }

  public interface ISyntaxEdit
  {
    ITextSource Source { get; set; }

    ITextStrings Lines { get; }

    ILexer Lexer { get; set; }

    IOutlining Outlining { get; }

    Point Position { get; set; }

    ISelection Selection { get; }

    event NotifyEventHandler SourceStateChanged;

    void Invalidate();
  }

  public class SyntaxEdit : TextBox, ISyntaxEdit
  {
    private class EditSelection : ISelection
    {
      public void SmartFormatDocument()
      {
      }
    }

    private const int WM_UNDO = 0x0304;
    private const int EM_UNDO = 0x00C7;
    private const int EM_CANUNDO = 0x00C6;
    private ITextSource source;
    private ILexer lexer;
    private bool updatingText;

    public SyntaxEdit()
    {
      Multiline = true;
      AcceptsReturn = true;
      AcceptsTab = true;
      WordWrap = false;
      ScrollBars = ScrollBars.Both;
      Font = new Font(FontFamily.GenericMonospace, 10f);
      Outlining = new Outlining(this);
      Selection = new EditSelection();
      Source = new TextSource.TextSource();
    }

    public event NotifyEventHandler SourceStateChanged;

    public ITextSource Source
    {
      get { return source; }
      set
      {
        if (source != null)
        {
          source.Notification -= SourceNotification;
          source.Edits.Remove(this);
        }
        source = value;
        source.Notification += SourceNotification;
        source.Edits.Add(this);
        SourceNotification(source, new NotifyEventArgs(NotifyState.Edit));
      }
    }

    ITextStrings ISyntaxEdit.Lines
    {
      get { return source.Lines; }
    }

    public ILexer Lexer
    {
      get { return lexer; }
      set
      {
        lexer = value;
        Reparse();
      }
    }

    public IOutlining Outlining { get; set; }

    public ISelection Selection { get; private set; }

    public Point Position
    {
      get
      {
        int line = GetLineFromCharIndex(SelectionStart);
        return new Point(SelectionStart - GetFirstCharIndexFromLine(line), line);
      }
      set
      {
        int start = GetFirstCharIndexFromLine(Math.Max(0, value.Y));
        SelectionStart = start < 0 ? TextLength : Math.Min(start + value.X, TextLength);
        SelectionLength = 0;
      }
    }

    public new virtual void Undo()
    {
      source.Undo();
    }

    public virtual void Redo()
    {
      source.Redo();
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      if (keyData == (Keys.Control | Keys.Z))
        Undo();
      else if (keyData == (Keys.Control | Keys.Y))
        Redo();
      else
        return base.ProcessCmdKey(ref msg, keyData);
      return true;
    }

    protected override void WndProc(ref Message m)
    {
      if (m.Msg == WM_UNDO || m.Msg == EM_UNDO)
        Undo();
      else if (m.Msg == EM_CANUNDO)
        m.Result = new IntPtr(source.UndoList.Count > 0 ? 1 : 0);
      else
        base.WndProc(ref m);
    }

    protected override void OnTextChanged(EventArgs e)
    {
      if (!updatingText && source is TextSource.TextSource textSource)
      {
        textSource.Position = Position;
        textSource.SetTextFromEdit(base.Text);
      }
      base.OnTextChanged(e);
    }

    protected override void OnGotFocus(EventArgs e)
    {
      source.ActiveEdit = this;
      base.OnGotFocus(e);
    }

    private void SourceNotification(object sender, NotifyEventArgs e)
    {
      string text = source.Text;
      if (Normalize(base.Text) != Normalize(text))
      {
        updatingText = true;
        try
        {
          base.Text = text;
          Position = source.Position;
        }
        finally
        {
          updatingText = false;
        }
      }
      Reparse();
      OnSourceStateChanged(e);
    }

    private static string Normalize(string text)
    {
      return (text ?? string.Empty).Replace("\r\n", "\n");
    }

    private void Reparse()
    {
      var parser = lexer as ISyntaxParser;
      if (parser == null || source == null)
        return;
      parser.Strings = source.Lines;
      parser.ReparseText();
      var ranges = new List<IRange>();
      parser.Outline(ranges);
      Outlining.SetOutlineRanges(ranges);
    }

    protected internal virtual void OnSourceStateChanged(NotifyEventArgs e)
    {
      SourceStateChanged?.Invoke(this, e);
    }
  }
}
