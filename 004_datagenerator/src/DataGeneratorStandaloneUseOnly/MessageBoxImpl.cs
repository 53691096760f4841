using System.Drawing;

/// <summary>Defines member fields and properties for MessageBox Interface.</summary>
public interface MessageBoxInterface
{
    string MessageBoxCaption { get; set; }
    string MessageBoxText { get; set; }
    Color MessageBoxGradientBegin { get; set; }
    Color MessageBoxGradientEnd { get; set; }
}
