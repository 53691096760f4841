/*
 * Layout view info that finds the editor view info of the focused cell. It takes the visible card
 * of the focused row and walks that card's layout items with a visitor, looking for the field
 * whose column name matches the focused column's Name.
 */
namespace Devart.Shell.Controls.CustomViews
{
	using DevExpress.XtraEditors.ViewInfo;
	using DevExpress.XtraGrid.Views.Layout;
	using DevExpress.XtraGrid.Views.Layout.ViewInfo;
	using DevExpress.XtraGrid.Registrator;
	using DevExpress.XtraGrid.Views.Base.ViewInfo;

	internal class LayoutViewInfo : DevExpress.XtraGrid.Views.Layout.ViewInfo.LayoutViewInfo
	{
		public LayoutViewInfo(LayoutView view) : base(view)
		{
		}

		internal BaseEditViewInfo GetCellRepositoryItemViewInfo()
		{
			// Returns null when the focused row has no visible card.
			var layoutViewCard = this.VisibleCards.Find(x => x.RowHandle == this.View.FocusedRowHandle);
			if (layoutViewCard == null)
			{
				return null;
			}
			var visitor = new FindLayoutViewFieldVisitor(this.View.FocusedColumn.Name);
			layoutViewCard.Accept(visitor);

			// Casts the field that was found to LayoutRepositoryItem to reach its repository item
			// view info.
			var viewInfo = ((DevExpress.XtraLayout.LayoutRepositoryItem)visitor.GetLayoutViewField()).ViewInfo.RepositoryItemViewInfo;

			return viewInfo;
		}

		internal class FindLayoutViewFieldVisitor : DevExpress.XtraLayout.Utils.BaseVisitor
		{
			private bool isFounded;

			private string fieldName;

			private LayoutViewField viewField;

			public FindLayoutViewFieldVisitor(string fieldName)
			{
				this.fieldName = fieldName;
			}

			public LayoutViewField GetLayoutViewField()
			{
				return this.viewField;
			}

			private void SetLayoutViewField(LayoutViewField field)
			{
				this.viewField = field;
			}

			/// <summary>
			/// Keeps the first LayoutViewField whose ColumnName equals the given name and ignores
			/// every later item.
			/// </summary>
			public override void Visit(DevExpress.XtraLayout.BaseLayoutItem item)
			{
				if (this.isFounded)
				{
					return;
				}
				LayoutViewField viewField = item as LayoutViewField;
				if (viewField != null && viewField.ColumnName == this.fieldName)
				{
					this.SetLayoutViewField(viewField);
					this.isFounded = true;
				}
			}
		}
	}
}
