using System.Windows.Forms;

namespace Devart.Shell
{
  public delegate void TextCompareControlPropertyChangedEventHandler(TextCompareControlProperties property);

  public interface ITextCompareControl
  {
    event TextCompareControlPropertyChangedEventHandler PropertyChanged;

    CapabilityFlags Capabilities { get; }

    bool WordWrap { get; set; }

    bool ShowLineNumbers { get; set; }

    bool ShowWhiteSpaces { get; set; }

    bool ReadOnly { get; set; }

    bool ShowDifferences { get; set; }

    void SetTexts(string sourceText, string targetText, IOptionGroup options);

    void Create(Control parent);
  }
}
