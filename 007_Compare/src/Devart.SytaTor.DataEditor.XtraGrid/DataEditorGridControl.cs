using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Controls;
using Devart.SytaTor.DataEditor.XtraGrid.Registrator;

namespace Devart.SytaTor.DataEditor.XtraGrid
{
	public class DataEditorGridControl : CustomGridControl, ISearchable, ITextSearchProvider
	{
		private IFindReplaceParameters findParameters;

		public virtual ILobData CurrentLobValue
		{
			get
			{
				ColumnView view = MainView as ColumnView;
				return view != null && view.FocusedColumn != null ? GetLobData(view.FocusedColumn) : null;
			}
		}

		public FindReplaceOperations SupportedOperations
		{
			get { return FindReplaceOperations.Find | FindReplaceOperations.FindAll; }
		}

		public string Moniker
		{
			get { return Name; }
		}

		public string DocumentView
		{
			get { return "Data"; }
		}

		public Guid EditorFactoryId
		{
			get { return Guid.Empty; }
		}

		public string CurrentText
		{
			get
			{
				ColumnView view = MainView as ColumnView;
				return view != null && view.FocusedColumn != null ? view.GetRowCellDisplayText(view.FocusedRowHandle, view.FocusedColumn) : string.Empty;
			}
		}

		public ITargetSelection TargetSelection
		{
			get { return null; }
		}

		public bool IsEmpty
		{
			get { return !(MainView is ColumnView) || ((ColumnView)MainView).RowCount == 0; }
		}

		public Rectangle ContentRect
		{
			get { return ClientRectangle; }
		}

		public Rectangle ScreenRect
		{
			get { return RectangleToScreen(ClientRectangle); }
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

		public bool Find(IFindReplaceParameters parameters)
		{
			findParameters = parameters;
			return FindNext();
		}

		public bool FindNext()
		{
			ColumnView view = MainView as ColumnView;
			if (view == null || findParameters == null || view.RowCount == 0 || view.VisibleColumns.Count == 0)
				return false;
			int columnCount = view.VisibleColumns.Count;
			int start = Math.Max(0, view.FocusedRowHandle) * columnCount + (view.FocusedColumn != null ? view.FocusedColumn.VisibleIndex : -1);
			int total = view.RowCount * columnCount;
			for (int i = 1; i <= total; i++)
			{
				int cell = (start + i) % total;
				if (IsMatch(view, cell / columnCount, view.VisibleColumns[cell % columnCount]))
				{
					view.FocusedRowHandle = cell / columnCount;
					view.FocusedColumn = view.VisibleColumns[cell % columnCount];
					return true;
				}
			}
			return false;
		}

		public bool FindAll(IFindReplaceParameters parameters, ISearchResultSet results)
		{
			ColumnView view = MainView as ColumnView;
			int count = results.MatchesCount;
			for (int rowHandle = 0; view != null && rowHandle < view.RowCount; rowHandle++)
			{
				foreach (GridColumn column in view.VisibleColumns)
				{
					findParameters = parameters;
					if (IsMatch(view, rowHandle, column))
						results.Add(new GridSearchResult(Moniker, rowHandle, column, view.GetRowCellDisplayText(rowHandle, column)) { Target = this });
				}
			}
			return results.MatchesCount > count;
		}

		public void HighlightMatch(TextSpan matchSpan)
		{
		}

		public int MarkAll(IFindReplaceParameters parameters, bool clearPrevious)
		{
			return 0;
		}

		public bool ReplaceCurrent(IFindReplaceParameters parameters)
		{
			return false;
		}

		public int ReplaceAll(IFindReplaceParameters parameters, ISearchResultSet results)
		{
			return 0;
		}

		public void GoToResult(ISearchResult searchResult)
		{
			GridSearchResult result = searchResult as GridSearchResult;
			ColumnView view = MainView as ColumnView;
			if (result != null && view != null && view.IsValidRowHandle(result.RowHandle))
			{
				view.FocusedRowHandle = result.RowHandle;
				view.FocusedColumn = result.Column;
			}
		}

		public void TrackResults(IList<ISearchResult> results)
		{
		}

		protected virtual ILobData GetLobData(GridColumn column)
		{
			object value = column.View.GetRowCellValue(column.View.FocusedRowHandle, column);
			Lob lob = (Lob)CreateLob(value is byte[]);
			lob.Value = value;
			return lob;
		}

		protected virtual ILobData CreateLob(bool isBin)
		{
			return new Lob { IsTextStream = !isBin };
		}

		protected override void RegisterAvailableViewsCore(InfoCollection collection)
		{
			base.RegisterAvailableViewsCore(collection);
			collection.Add(new DataEditorGridInfoRegistrator());
		}

		private bool IsMatch(ColumnView view, int rowHandle, GridColumn column)
		{
			string text = view.GetRowCellDisplayText(rowHandle, column);
			return !string.IsNullOrEmpty(findParameters.FindWhat) && text != null
				&& text.IndexOf(findParameters.FindWhat, findParameters.MatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase) >= 0;
		}

		private sealed class GridSearchResult : ISearchResult
		{
			public GridSearchResult(string moniker, int rowHandle, GridColumn column, string text)
			{
				Moniker = moniker;
				RowHandle = rowHandle;
				Column = column;
				MatchTextLine = text;
				Description = column.Caption;
			}

			public int RowHandle { get; private set; }

			public GridColumn Column { get; private set; }

			public string Moniker { get; set; }

			public string Description { get; set; }

			public string MatchTextLine { get; set; }

			public string LocationInfo { get; set; }

			public string DocumentView
			{
				get { return Target.DocumentView; }
			}

			public Guid EditorFactoryId
			{
				get { return Target.EditorFactoryId; }
			}

			public SearchResultState State { get; set; }

			public ISearchable Target { get; set; }

			public string TempFileName { get; set; }
		}
	}
}
