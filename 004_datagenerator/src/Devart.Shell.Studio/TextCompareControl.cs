using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DiffPlex.DiffBuilder;
using DiffPlex.DiffBuilder.Model;

namespace Devart.Shell.Studio
{
  public class TextCompareControl : UserControl, ITextCompareControl, ITextSearchProvider
  {
    private readonly RichTextBox sourcePane = CreatePane();
    private readonly RichTextBox targetPane = CreatePane();
    private bool wordWrap;
    private bool showLineNumbers;
    private bool showWhiteSpaces;
    private bool showDifferences = true;
    private string sourceText = string.Empty;
    private string targetText = string.Empty;
    private IOptionGroup options;

    public TextCompareControl()
    {
      SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
      split.Panel1.Controls.Add(sourcePane);
      split.Panel2.Controls.Add(targetPane);
      Controls.Add(split);
    }

    public event TextCompareControlPropertyChangedEventHandler PropertyChanged;

    public CapabilityFlags Capabilities
    {
      get { return CapabilityFlags.SupportsWordWrap | CapabilityFlags.SupportsLineNumbers | CapabilityFlags.SupportsShowWhiteSpaces; }
    }

    public bool WordWrap
    {
      get { return wordWrap; }
      set { SetProperty(ref wordWrap, value, TextCompareControlProperties.WordWrap); }
    }

    public bool ShowLineNumbers
    {
      get { return showLineNumbers; }
      set { SetProperty(ref showLineNumbers, value, TextCompareControlProperties.ShowLineNumbers); }
    }

    public bool ShowWhiteSpaces
    {
      get { return showWhiteSpaces; }
      set { SetProperty(ref showWhiteSpaces, value, TextCompareControlProperties.ShowWhiteSpaces); }
    }

    public bool ReadOnly
    {
      get { return sourcePane.ReadOnly; }
      set { sourcePane.ReadOnly = targetPane.ReadOnly = value; }
    }

    public bool ShowDifferences
    {
      get { return showDifferences; }
      set
      {
        showDifferences = value;
        FillPanes();
      }
    }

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

    public void SetTexts(string sourceText, string targetText, IOptionGroup options)
    {
      this.sourceText = sourceText ?? string.Empty;
      this.targetText = targetText ?? string.Empty;
      this.options = options;
      FillPanes();
    }

    public void Create(Control parent)
    {
      Dock = DockStyle.Fill;
      Parent = parent;
    }

    private static RichTextBox CreatePane()
    {
      return new RichTextBox { Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f), HideSelection = true };
    }

    private void SetProperty(ref bool field, bool value, TextCompareControlProperties property)
    {
      if (field == value)
        return;
      field = value;
      FillPanes();
      PropertyChanged?.Invoke(property);
    }

    private void FillPanes()
    {
      bool ignoreCase = options != null && options.IsOptionSupported("IgnoreCase") && options.GetValue<bool>("IgnoreCase");
      SideBySideDiffModel model = SideBySideDiffBuilder.Diff(sourceText, targetText, false, ignoreCase);
      FillPane(sourcePane, model.OldText);
      FillPane(targetPane, model.NewText);
    }

    private void FillPane(RichTextBox pane, DiffPaneModel model)
    {
      string[] lines = model.Lines.Select(FormatLine).ToArray();
      pane.WordWrap = wordWrap;
      pane.Text = string.Join("\n", lines);
      int start = 0;
      for (int i = 0; i < lines.Length; i++)
      {
        if (showDifferences && model.Lines[i].Type != ChangeType.Unchanged)
        {
          pane.Select(start, lines[i].Length);
          pane.SelectionColor = Color.Red;
        }
        start += lines[i].Length + 1;
      }
      pane.Select(0, 0);
    }

    private string FormatLine(DiffPiece line)
    {
      string text = line.Text ?? string.Empty;
      if (showWhiteSpaces)
        text = text.Replace(' ', '\u00B7').Replace('\t', '\u2192');
      return showLineNumbers ? (line.Position.HasValue ? line.Position.Value.ToString() : string.Empty).PadLeft(4) + " " + text : text;
    }
  }
}
