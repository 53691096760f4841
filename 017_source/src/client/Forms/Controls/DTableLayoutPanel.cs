using System.Linq;
using System.Windows.Forms;

namespace Devart.Shell.UI.Forms;

/// <summary>
/// Represents a specialized <see cref="TableLayoutPanel"/>.
/// </summary>
public class DTableLayoutPanel : TableLayoutPanel
{
    /// <summary>
    /// Initializes a new instance of <see cref="DTableLayoutPanel"/>.
    /// </summary>
    public DTableLayoutPanel()
    {
        Dock = DockStyle.Fill;
        AutoSize = true;
        Margin = Padding = Padding.Empty;
    }

    /// <summary>
    /// Initializes rows in <see cref="TableLayoutPanel"/>. Defines the count of <see cref="TableLayoutStyle"/>.
    /// You can override the <see cref="TableLayoutStyle"/> by row.
    /// </summary>
    /// <param name="count">Count of rows</param>
    /// <param name="specificStyles">Specific <see cref="TableLayoutStyle"/> for row</param>
    public void InitRowStyles(
        int count,
        params (int row, RowStyle stye)[] specificStyles)
    {
        RowCount = count;
        InitTableLayoutStyle(count, RowStyles, specificStyles);
    }

    /// <summary>
    /// Initializes columns in <see cref="TableLayoutPanel"/>. Defines the count of <see cref="TableLayoutStyle"/>.
    /// You can override the <see cref="TableLayoutStyle"/> by column.
    /// </summary>
    /// <param name="count">Count of columns</param>
    /// <param name="specificStyles">Specific <see cref="TableLayoutStyle"/> for column</param>
    public void InitColumnStyles(
        int count,
        params (int column, ColumnStyle style)[] specificStyles)
    {
        ColumnCount = count;
        InitTableLayoutStyle(count, ColumnStyles, specificStyles);
    }

    private void InitTableLayoutStyle<T>(
        int count,
        TableLayoutStyleCollection collection,
        params (int index, T style)[] specificStyles) where T : TableLayoutStyle, new()
    {
        var specificStylesMap = specificStyles.ToDictionary(item => item.index, item => item.style);

        collection.Clear();

        for (var i = 0; i < count; i++)
        {
            collection.Add(specificStylesMap.TryGetValue(i, out var style) ? style : new T());
        }
    }
}
