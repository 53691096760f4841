/*
 * Repository item behind FilterEdit that turns search text into ApplyFilter events. It has a
 * magnifier button on the left and count and clear buttons on the right. Value changes are
 * buffered; then UpdateFilter raises ApplyFilter with the current text and shows the counts that
 * handlers write into the event arguments. The static constructor creates the registration Id and
 * registers the editor.
 */
namespace Devart.Shell.Controls
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Drawing;
	using DevExpress.XtraEditors.Registrator;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraEditors.ViewInfo;

	[UserRepositoryItem("Register")]
	public class FilterEditRepositoryItem : RepositoryItemButtonEdit
	{
		/// <summary>
		/// A fresh GUID each time the type loads, so the registration key changes between runs.
		/// </summary>
		public static readonly string Id;
		public const bool DefaultCountVisibility = false;
		/// <summary>
		/// Escape or a click on this button empties the text through RaiseButtonClick.
		/// </summary>
		private readonly EditorButton deleteButton = new EditorButton(ButtonPredefines.Delete)
		{
			IsLeft = false,
			ToolTip = ControlsSR.ClearFilter,
			Shortcut = new DevExpress.Utils.KeyShortcut(Keys.Escape),
			IsDefaultButton = true
		};

		/// <summary>
		/// Starts hidden and disabled. UpdateFilter decides when it is visible and what caption it
		/// shows.
		/// </summary>
		private readonly EditorButton countButton = new EditorButton(ButtonPredefines.Glyph)
		{
			IsLeft = false,
			Enabled = false,
			IsDefaultButton = true,
			Visible = false
		};

		private readonly EditorButton magnifierButton = new EditorButton(ButtonPredefines.Glyph)
		{
			IsLeft = true,
			IsDefaultButton = true,
			Visible = true
		};

		public event EventHandler<ApplyFilterEventArgs> ApplyFilter;

		static FilterEditRepositoryItem()
		{
			Id = Guid.NewGuid().ToString();
			Register();
		}

		/// <summary>
		/// The buffered mode with a 600 delay makes a burst of typing raise one UpdateFilter after
		/// the pause, not one per keystroke. Buttons are added inside BeginInit/EndInit.
		/// </summary>
		public FilterEditRepositoryItem()
		{
			this.BeginInit();
			try
			{
				EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
				EditValueChangedFiringDelay = 600;
				EditValueChanged += OnEditValueChanged;
				this.NullValuePrompt = ControlsSR.Search;
				this.NullValuePromptShowForEmptyValue = true;
				Buttons.Add(this.CountButton);
				Buttons.Add(this.DeleteButton);
				Buttons.Add(this.MagnifierButton);
			}
			finally
			{
				this.EndInit();
			}
			this.MagnifierButton.ImageOptions.ImageList = ServiceManager.Images.ImageList;
			this.MagnifierButton.ImageOptions.ImageIndex = ServiceManager.Images.GetImageIndex(155, SkinColors.LightDarkGray);
		}

		[DefaultValue(false)]
		[Browsable(true)]
		public bool ShowCount
		{
			get { return this.showCount; }
			set { this.showCount = value; }
		}

		public override string EditorTypeName
		{
			get { return Id; }
		}

		public EditorButton DeleteButton
		{
			get { return this.deleteButton; }
		}

		public EditorButton CountButton
		{
			get { return this.countButton; }
		}

		public EditorButton MagnifierButton
		{
			get { return this.magnifierButton; }
		}

		private string Text
		{
			// Reads and writes through OwnerEdit, so the item must be attached to an editor.
			get { return Convert.ToString(this.OwnerEdit.EditValue); }
			set { this.OwnerEdit.EditValue = value; }
		}

		public static void Register()
		{
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(Id, typeof(FilterEdit), typeof(FilterEditRepositoryItem), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true));
		}

		/// <summary>
		/// Handlers fill FilteredCount and TotalCount on the event arguments. If they set 3 and 10,
		/// the caption formats QuantitiesOf with 3 and 10. The count shows only when ShowCount is
		/// on and the text is non-empty.
		/// </summary>
		public void UpdateFilter()
		{
			ApplyFilterEventArgs e = new ApplyFilterEventArgs(this.Text);
			this.ApplyFilter?.Invoke(this, e);
			this.CountButton.Visible = this.ShowCount && !string.IsNullOrEmpty(this.Text);
			this.CountButton.Caption = string.Format(GlossaryRes.QuantitiesOf, e.FilteredCount, e.TotalCount);
		}

		protected override void OnOwnerEditChanged()
		{
			base.OnOwnerEditChanged();
			EditorsUtils.FixPopupMenuImages(this.OwnerEdit);
		}

		protected override void RaiseButtonClick(ButtonPressedEventArgs e)
		{
			base.RaiseButtonClick(e);

			// The base handling runs first. Clearing the text changes EditValue, which brings on a
			// buffered UpdateFilter.
			if (e.Button == this.DeleteButton)
			{
				this.Text = string.Empty;
			}
		}

		private void OnEditValueChanged(object sender, EventArgs e)
		{
			this.UpdateFilter();
		}

		private bool showCount;
	}
}
