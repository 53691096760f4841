/*
 * Helpers for text search in DevExpress grids. ApplyGridFilter puts the search text into a view's
 * find filter, reports the visible and total row counts back through ApplyFilterEventArgs, and can
 * then move focus to the top of the view. DrawColorEntrances is called from custom-draw handlers:
 * it turns the filter into a regex and paints the text with the first match highlighted.
 * CreateFilterString builds a criteria string that ORs a contains-style Like test over each
 * visible, non-boolean column. EscapeSearchFilter escapes the Like special characters in that
 * search text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Devart.Shell.Common.Utils;
using DevExpress.Data.Filtering;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.ViewInfo;

namespace Devart.Shell.Controls {
  public sealed class ApplyFilterEventArgs : EventArgs<string> {
    public ApplyFilterEventArgs(string filterValue) : base(filterValue) { }

    /// <summary>
    /// Filled by ApplyGridFilter from ListSourceRowCount, the row count before filtering.
    /// </summary>
    public int TotalCount { get; set; }

    /// <summary>
    /// Filled by ApplyGridFilter from VisibleListSourceRowCount after FindFilterText is set.
    /// </summary>
    public int FilteredCount { get; set; }
  }

  public static class FilterControlUtils {

    public static void ApplyGridFilter(GridView gridView, ApplyFilterEventArgs e, bool navigateToFirstRow = false) {
      // If the view has no grid control, it returns without changing the counts in e.
      if (gridView.GridControl == null)
        return;

      gridView.FindFilterText = e.Value;
      e.FilteredCount = gridView.DataController.VisibleListSourceRowCount;
      e.TotalCount = gridView.DataController.ListSourceRowCount;
      if (navigateToFirstRow)
        NavigateToFirstRow(gridView);
    }

    public static void NavigateToFirstRow(GridView view) {
      // The selection changes are batched, and the finally block makes EndSelection run even if
      // one of the steps throws.
      view.BeginSelection();
      try {
        // Groups are expanded first so the visible row handle below resolves to a data row rather
        // than a collapsed group.
        view.ExpandAllGroups();
        view.ClearSelection();
        view.FocusedRowHandle = view.GetVisibleRowHandle(1);
        view.SelectRow(view.FocusedRowHandle);
        view.TopRowIndex = 0;
      } finally {
        view.EndSelection();
      }
    }

    /// <summary>
    /// This is the default highlight background when the cell has no theme highlight appearance. It
    /// is a public mutable field, so callers can change it for every later draw.
    /// </summary>
    public static Color MatchColor = Color.FromArgb(255, 201, 14);

    /// <summary>
    /// Returns true only when the text was painted with a highlight. On an empty filter, an empty
    /// text or a bad pattern it returns false without drawing anything, so the caller must paint
    /// the cell itself.
    /// </summary>
    public static bool DrawColorEntrances(string text, string filter,
      DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e, Rectangle bounds, StringFormat format, bool ignoreCase = true, bool wholeWords = false, bool useWildCards = true) {
      if (string.IsNullOrEmpty(filter) || string.IsNullOrEmpty(text))
        return false;

      if (format == null)
        format = e.Appearance.GetStringFormat();

      // If the filter holds only underscores, it is replaced by the same-length prefix of the
      // text. For example, "___" against "abcdef" becomes "abc".
      if (filter.Except(new []{'_'}).Count() == 0)
        filter = text.Substring(0, Math.Min(text.Length, filter.Length));

      string value;
      try {
        value = MiscUtils.GetRegexpPattern(filter, useWildCards, wholeWords, false);
      } 
      catch (ArgumentException) {
        return false;
      }

      // Each underscore in the pattern becomes ".", a single-character wildcard.
      value = Regex.Replace(value, "_", ".");
      var options = (ignoreCase) ? RegexOptions.IgnoreCase | RegexOptions.CultureInvariant : RegexOptions.CultureInvariant;
      MatchCollection matches = Regex.Matches(text, value, options);

      bool result = matches.Count > 0;

      if (result) {
        Color foreColor = e.Appearance.ForeColor;

        Color backColor = MatchColor;

        var themeAppearance = GetThemeAppearance(e);
        if (themeAppearance != null) {
          foreColor = themeAppearance.ForeColor;
          backColor = themeAppearance.BackColor;
        }

        // Only the first match, matches[0], is highlighted, at its own index, even if the text has
        // more matches.
        e.Cache.Paint.DrawMultiColorString(
          e.Cache,
          bounds,
          text,
          matches[0].Value,
          e.Appearance, foreColor, backColor, false, matches[0].Index);
        return result;
      }

      // The format is used only on this path, where nothing matched and the text is drawn plainly.
      e.Appearance.DrawString(e.Cache, text, bounds, format);
      return result;
    }

    public static string CreateFilterString(string filterText, ColumnView columnView) {
      if (string.IsNullOrEmpty(filterText))
        return string.Empty;

      var builder = new StringBuilder();
      var orSeparator = " Or ";

      foreach (GridColumn column in columnView.Columns) {
        // Hidden, unnamed and bool or bool? columns are skipped. If every column is skipped, the
        // result is an empty string.
        if (!column.Visible || string.IsNullOrEmpty(column.FieldName) || column.ColumnType == typeof(bool) || column.ColumnType == typeof(bool?))
          continue;

        if (builder.Length > 0)
          builder.Append(orSeparator);

        // The % on each side makes this a contains test. For the text "a%b" the pattern is
        // %a[%]b%.
        var filter = new BinaryOperator(column.FieldName, '%' + EscapeSearchFilter(filterText) + '%', BinaryOperatorType.Like);
        builder.Append(filter);
      }

      return builder.ToString();
    }

    private static readonly List<char> specialChars = new List<char> { '%', '[' };

    public static string EscapeSearchFilter(string searchFilter) {
      // Fast path: text with no % or [ is returned as it is.
      if (searchFilter.IndexOfAny(specialChars.ToArray()) < 0)
        return searchFilter;

      var builder = new StringBuilder();
      var searchStream = new StringReader(searchFilter);
      while (true) {
        int val = searchStream.Read();
        if (val == -1)
          break;
        var ch = (char)val;
        // Each % or [ is wrapped in brackets so Like treats it literally. For example, "50%"
        // becomes "50[%]".
        if (specialChars.Contains(ch)) {
          builder.Append('[');
          builder.Append(ch);
          builder.Append(']');
        } else
          builder.Append(ch);
      }

      return builder.ToString();
    }

    private static DevExpress.Utils.AppearanceDefault GetThemeAppearance(CustomDrawEventArgs e) {
      var rowCellCustomDrawEventArgs = e as RowCellCustomDrawEventArgs;
      if (rowCellCustomDrawEventArgs == null)
        return null;

      // Only row cells shown by a text editor get theme colors. Any other case returns null, and
      // the caller then keeps its own colors.
      var cellInfo = ((GridCellInfo)rowCellCustomDrawEventArgs.Cell).ViewInfo as TextEditViewInfo;
      if (cellInfo == null)
        return null;

      return LookAndFeelHelper.GetHighlightSearchAppearance(cellInfo.LookAndFeel, !cellInfo.UseHighlightSearchAppearance);
    }
  }
}
