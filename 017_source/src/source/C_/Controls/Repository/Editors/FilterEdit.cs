/*
 * Search box built on a button edit. Its behavior lives in FilterEditRepositoryItem, and events,
 * count display and magnifier visibility all pass through to Properties. It adds an optional fixed
 * preferred width and helpers that set, clear or reapply the search text.
 */
namespace Devart.Shell.Controls
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using Devart.Shell.UI;
	using Devart.Shell.UI.Forms;

	public class FilterEdit : ButtonEdit
	{
		static FilterEdit()
		{
			FilterEditRepositoryItem.Register();
		}

		public FilterEdit()
		{
			Anchor = AnchorStyles.Left | AnchorStyles.Right;
			Margin = Paddings.DefaultMargin;
		}

		public event EventHandler<ApplyFilterEventArgs> ApplyFilter
		{
			add { this.Properties.ApplyFilter += value; }
			remove { this.Properties.ApplyFilter -= value; }
		}

		public bool ShowCount
		{
			get { return this.Properties.ShowCount; }
			set { this.Properties.ShowCount = value; }
		}

		public bool ShowImage
		{
			// The magnifier button's visibility stands in for the image setting.
			get { return this.Properties.MagnifierButton.Visible; }
			set { this.Properties.MagnifierButton.Visible = value; }
		}

		public bool EditorAutoHeight
		{
			get { return this.Properties.AutoHeight; }
			set { this.Properties.AutoHeight = value; }
		}

		public override string EditorTypeName
		{
			get { return FilterEditRepositoryItem.Id; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FilterEditRepositoryItem Properties
		{
			get { return (FilterEditRepositoryItem) base.Properties; }
		}

		/// <summary>
		/// -1 means no fixed width. Setting any other value turns AutoSize on, but going back to -1
		/// leaves AutoSize as it is.
		/// </summary>
		public int PreferredWidth
		{
			get
			{
				return this.preferredWidth;
			}
			set
			{
				if (value != this.preferredWidth)
				{
					this.preferredWidth = value;
					if (value != -1)
					{
						this.AutoSize = true;
					}
				}
			}
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			if (this.PreferredWidth != -1)
			{
				// Uses the scaled fixed width. The height comes from PreferredHeight when
				// AutoHeight is on, and from the base preferred size otherwise.
				return new Size(this.ScaleInteger(this.PreferredWidth), this.Properties.AutoHeight ? base.PreferredHeight : base.GetPreferredSize(proposedSize).Height);
			}
			return base.GetPreferredSize(proposedSize);
		}

		public void SetTextAndActivate(string text)
		{
			// Assigns text to SelectedText and then the same text to Text.
			this.Text = this.SelectedText = text;
		}

		public void ClearFilter()
		{
			this.Text = string.Empty;
		}

		/// <summary>
		/// Applies the current text right away, without the buffered value-change delay.
		/// </summary>
		public void UpdateFilter()
		{
			this.Properties.UpdateFilter();
		}

		private int preferredWidth = -1;
	}
}
