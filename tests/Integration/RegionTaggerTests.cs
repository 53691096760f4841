using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Castle.DynamicProxy;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.SytaTor.Integration;
using Devart.SytaTor.SqlComplete.Integration.Text.Tagging;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;
using QWhale.Syntax;
using Xunit;

namespace Tests.Integration
{
  public class RegionTaggerTests
  {
    private static readonly ProxyGenerator Proxies = new ProxyGenerator();

    // A text buffer and its snapshot lines over a string, standing for the host editor's buffer.
    private class TextInterceptor : IInterceptor
    {
      private readonly string[] lines;
      private readonly string text;
      private readonly PropertyCollection properties = new PropertyCollection();
      public ITextSnapshot Snapshot;
      public ITextBuffer Buffer;

      public TextInterceptor(string text)
      {
        this.text = text;
        lines = text.Split('\n');
      }

      private int LineStart(int number)
      {
        return lines.Take(number).Sum(l => l.Length + 1);
      }

      private ITextSnapshotLine Line(int number)
      {
        return (ITextSnapshotLine)Proxies.CreateInterfaceProxyWithoutTarget(typeof(ITextSnapshotLine), new LineInterceptor(this, number));
      }

      private class LineInterceptor : IInterceptor
      {
        private readonly TextInterceptor owner;
        private readonly int number;

        public LineInterceptor(TextInterceptor owner, int number)
        {
          this.owner = owner;
          this.number = number;
        }

        public void Intercept(IInvocation invocation)
        {
          int start = owner.LineStart(number);
          int end = start + owner.lines[number].Length;
          switch (invocation.Method.Name)
          {
            case "get_LineNumber": invocation.ReturnValue = number; break;
            case "get_Snapshot": invocation.ReturnValue = owner.Snapshot; break;
            case "get_Start": invocation.ReturnValue = new SnapshotPoint(owner.Snapshot, start); break;
            case "get_End": invocation.ReturnValue = new SnapshotPoint(owner.Snapshot, end); break;
            case "get_Extent": invocation.ReturnValue = new SnapshotSpan(owner.Snapshot, start, end - start); break;
            default: throw new NotSupportedException(invocation.Method.Name);
          }
        }
      }

      public void Intercept(IInvocation invocation)
      {
        object[] args = invocation.Arguments;
        switch (invocation.Method.Name)
        {
          case "get_Length": invocation.ReturnValue = text.Length; break;
          case "get_LineCount": invocation.ReturnValue = lines.Length; break;
          case "get_TextBuffer": invocation.ReturnValue = Buffer; break;
          case "get_CurrentSnapshot": invocation.ReturnValue = Snapshot; break;
          case "get_Properties": invocation.ReturnValue = properties; break;
          case "GetLineFromLineNumber": invocation.ReturnValue = Line((int)args[0]); break;
          case "GetLineFromPosition":
            int line = 0;
            while (line < lines.Length - 1 && LineStart(line + 1) <= (int)args[0])
              line++;
            invocation.ReturnValue = Line(line);
            break;
          case "GetText":
            Span span = (Span)args[0];
            invocation.ReturnValue = text.Substring(span.Start, span.Length);
            break;
          default: throw new NotSupportedException(invocation.Method.Name);
        }
      }
    }

    private class Node : ISyntaxNode
    {
      public Node(int nodeType, int startLine, int endLine, string outline, params ISyntaxNode[] children)
      {
        NodeType = nodeType;
        Range = new SyntaxRange(new Point(0, startLine), new Point(0, endLine));
        ChildList = children;
        Outline = outline;
      }

      public string Outline;
      public ISyntaxNode Parent => null;
      public Point Position => Range.StartPoint;
      public int NodeType { get; }
      public int ChildCount => ChildList.Count;
      public IList<ISyntaxNode> ChildList { get; }
      public bool HasChildren => ChildCount > 0;
      public SyntaxRange Range { get; }

      public ISyntaxAttribute FindAttribute(string name)
      {
        return name == "Outline_Text" && Outline != null ? new Attribute { Name = name, Value = Outline } : null;
      }
    }

    private class Attribute : ISyntaxAttribute
    {
      public string Name { get; set; }
      public object Value { get; set; }
    }

    private class Source : IDbEditorSource, ISyntaxTree
    {
      public event EventHandler Parsed;
      public ISyntaxTree Tree => this;
      public ISyntaxNode RootNode { get; set; }
      public void Parse() => Parsed?.Invoke(this, EventArgs.Empty);
    }

    private class Editor : Dev10AddInEditor, ICodeEditor
    {
      public ITextBuffer Buffer;
      public override T GetTextBuffer<T>() => Buffer as T;
      public IEditorSource EditorSource { get; set; }
      public ICodeSource Source { get; set; }
      public void SetProperty(string propertyName, object value) { }
      public Point CaretPosition { get; set; }
      public int LinesCount => 0;
      public int GetLineLength(int line) => 0;
      public void SetScrollPosition(bool vertical, int position) { }
      public TextSpan? GetValidBreakpointSpan(Devart.Shell.IIocContainer container, Point point, bool exactly) => null;
    }

    [Fact]
    public void RegionsOfTheParsedSqlBecomeOutliningSpans()
    {
      const string sql = "--region Orders\nSELECT 1\nSELECT 2\n--endregion\nSELECT 3\n--region\nSELECT 4\n--endregion";
      var text = new TextInterceptor(sql);
      text.Snapshot = (ITextSnapshot)Proxies.CreateInterfaceProxyWithoutTarget(typeof(ITextSnapshot), text);
      text.Buffer = (ITextBuffer)Proxies.CreateInterfaceProxyWithoutTarget(typeof(ITextBuffer), text);
      var source = new Source
      {
        RootNode = new Node(0, 0, 7, null, new Node(7, 0, 3, "--region Orders"), new Node(3, 4, 4, null), new Node(7, 5, 7, "--region"))
      };
      TestHost.Run(() =>
      {
        var tagger = new RegionTagger(text.Buffer);
        var changes = new List<SnapshotSpan>();
        tagger.TagsChanged += (s, e) => changes.Add(e.Span);
        var other = new Source { RootNode = new Node(0, 0, 1, null, new Node(7, 0, 1, "--region Other")) };
        ServiceManager.Windows.CreateDocumentWindow(new AddInDocument("other.sql", new Editor { EditorSource = other }, Guid.Empty, Guid.Empty));
        ServiceManager.Windows.CreateDocumentWindow(new AddInDocument("query.sql", new Editor { EditorSource = source, Buffer = text.Buffer }, Guid.Empty, Guid.Empty));
        other.Parse();
        source.Parse();

        Assert.Equal(new Span(0, sql.Length), changes.Single().Span);
        var tags = tagger.GetTags(new NormalizedSnapshotSpanCollection(new SnapshotSpan(text.Snapshot, 0, sql.Length))).ToList();
        Assert.Equal(2, tags.Count);
        Assert.Equal("--region Orders\nSELECT 1\nSELECT 2\n--endregion", tags[0].Span.GetText());
        Assert.Equal("Orders", tags[0].Tag.CollapsedForm);
        Assert.Equal("--region Orders\nSELECT 1\nSELECT 2\n--endregion", tags[0].Tag.CollapsedHintForm);
        Assert.Equal("...", tags[1].Tag.CollapsedForm);
        Assert.Empty(tagger.GetTags(new NormalizedSnapshotSpanCollection(new SnapshotSpan(text.Snapshot, sql.IndexOf("SELECT 3"), 8))));
      });
    }
  }
}
