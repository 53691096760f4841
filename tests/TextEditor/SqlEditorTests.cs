using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Common.Document;
using Devart.Shell.LanguageService;
using Devart.Shell.Studio;
using Xunit;

namespace Tests.TextEditor
{
  public class SqlEditorTests
  {
    private static SqlDocument NewSql()
    {
      ServiceManager.Events.GetEvent<LicenseInfoEvent>().Publish(new LicenseInfoEventArgs("u", "e", null, false, true, null, null, false, null));
      ServiceManager.Commands.InvokeCommand("NewSql", "Standard");
      return (SqlDocument)((IDocumentWindow)ServiceManager.Windows.ActiveWindow).Document;
    }

    private static void Type(BaseEditor editor, params string[] keys)
    {
      foreach (string key in keys)
        editor.SelectedText = key;
    }

    [Fact]
    public void NewSqlOpensAWindowWhoseEditorTakesTypedTextAndSaveWritesASqlFileThatOpensAgain()
    {
      string file = Path.Combine(Path.GetTempPath(), "sytator_editor_" + Guid.NewGuid().ToString("N") + ".sql");
      bool shown = false;
      string typed = null, opened = null, afterUndo = null;
      try
      {
        TestHost.Run(() =>
        {
          SqlDocument document = NewSql();
          shown = StudioShell.Current.MainForm.MdiChildren.Any(f => f.Controls.Contains(document.Editor));
          Type(document.Editor, "SELECT 1;", "\r\n", "SELECT 2;");
          typed = document.Text;
          document.Save(file);
        });
        TestHost.Run(() =>
        {
          IDocumentWindow window = ServiceManager.UIShell.OpenEditor(file, Guid.Empty, new DocumentData(), true);
          BaseEditor editor = ((SqlDocument)window.Document).Editor;
          opened = editor.Text;
          editor.Undo();
          afterUndo = editor.Source.Text;
        });
      }
      finally
      {
        File.Delete(file);
      }

      Assert.True(shown);
      Assert.Equal("SELECT 1;\r\nSELECT 2;", typed);
      Assert.Equal(typed, opened.Replace("\r\n", "\n").Replace("\n", "\r\n"));
      Assert.Equal(typed, afterUndo);
    }

    [Fact]
    public void UndoAndRedoStepBackAndForthThroughTheEditsByTheTextUndoManager()
    {
      string[] steps = null;
      string lastUndo = null, afterNewEdit = null;
      TestHost.Run(() =>
      {
        BaseEditor editor = NewSql().Editor;
        Type(editor, "S", "E", "L", "\r\n", "X");
        editor.UndoManager.GetLastUndoDescription(out lastUndo);
        editor.Undo();
        string one = editor.Source.Text;
        editor.Undo();
        string two = editor.Source.Text;
        editor.Undo();
        string three = editor.Source.Text;
        editor.Redo();
        string redone = editor.Source.Text;
        editor.Redo();
        steps = new[] { one, two, three, redone, editor.Source.Text, editor.Text.Replace("\r\n", "\n") };
        editor.Undo();
        Type(editor, "Y");
        editor.Redo();
        afterNewEdit = editor.Source.Text;
      });

      Assert.Equal("Type \"X\"", lastUndo);
      Assert.Equal(new[] { "SEL\r\n", "SEL", "", "SEL", "SEL\r\n", "SEL\n" }, steps);
      Assert.Equal("SELY", afterNewEdit);
    }

    [Fact]
    public void ARegionBlockIsReportedAsACollapsibleRegion()
    {
      ICollapsableRegion[] regions = null;
      bool collapsed = false;
      TestHost.Run(() =>
      {
        BaseEditor editor = NewSql().Editor;
        Type(editor, "SELECT 0;\r\n--region Totals\r\nSELECT 1;\r\n--endregion\r\nSELECT 2;");
        var area = (CollapsibleArea)editor.Outlining;
        regions = area.GetRegions().ToArray();
        regions[0].IsCollapsed = true;
        collapsed = editor.Outlining.IsCollapsed(1);
      });

      ICollapsableRegion region = Assert.Single(regions);
      Assert.Equal(1, region.Span.Top);
      Assert.Equal(3, region.Span.End.Y);
      Assert.True(collapsed);
    }

    [Fact]
    public void TheServiceActiveEditorFollowsTheFocusedDocument()
    {
      bool registered = false, first = false, second = false, closed = false, cleared = false, unsupported = false;
      TestHost.Run(() =>
      {
        registered = ServiceManager.TextEditors is TextEditorService;
        BaseEditor one = NewSql().Editor;
        BaseEditor two = NewSql().Editor;
        one.FindForm().Activate();
        one.Focus();
        first = ServiceManager.TextEditors.ActiveEditor == one;
        two.FindForm().Activate();
        two.Focus();
        second = ServiceManager.TextEditors.ActiveEditor == two;
        two.FindForm().Close();
        closed = ServiceManager.TextEditors.ActiveEditor == one;
        one.FindForm().Close();
        cleared = ServiceManager.TextEditors.ActiveEditor == null;
        unsupported = Record.Exception(() => ServiceManager.TextEditors.CreateEditor(TextEditorType.Hex)) is NotSupportedException;
      });

      Assert.True(registered);
      Assert.True(first);
      Assert.True(second);
      Assert.True(closed);
      Assert.True(cleared);
      Assert.True(unsupported);
    }
  }
}
