/*
 * Replaces the stock check box for rows whose edit value is a SchemaComparisonObject, binding it
 * to the object's IncludeInScript flag. The repository item reads the check state from that flag.
 * The editor writes toggles back into the object only when the editor isn't read-only and the
 * object allows toggling. The painter either draws nothing, draws a warning icon, or draws a
 * disabled box, depending on the object's operation and state. Any other edit value falls back to
 * plain CheckEdit behaviour. One shared EditorClassInfo ties the editor, repository item, view
 * info and painter together.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.Shell;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace gVDj
{
	internal class IncludeCheckEditRepositoryItem : RepositoryItemCheckEdit
	{
		/// <summary>
		/// A single painter instance is created here and shared by every editor and repository item
		/// that resolves this class info.
		/// </summary>
		public static readonly EditorClassInfo EditorInfo = new EditorClassInfo("RepositoryItemCheckEditInclude", typeof(IncludeCheckEdit), typeof(IncludeCheckEditRepositoryItem), typeof(CheckEditViewInfo), new IncludeCheckEditPainter(), false);

		protected override EditorClassInfo EditorClassInfo => EditorInfo;

		protected override CheckState GetStateByValue(object editValue, bool checkMultiple)
		{
			if (!(editValue is SchemaComparisonObject schemaComparisonObject))
			{
				return base.GetStateByValue(editValue, checkMultiple);
			}
			if (!schemaComparisonObject.IncludeInScript)
			{
				return CheckState.Unchecked;
			}
			return CheckState.Checked;
		}
	}

	internal class IncludeCheckEdit : CheckEdit
	{
		public override object EditValue
		{
			get
			{
				return base.EditValue;
			}
			set
			{
				base.EditValue = value;
			}
		}

		public override CheckState CheckState
		{
			set
			{
				// For comparison objects, the flag on the object itself changes instead of
				// base.CheckState. That is why the view info is refreshed and EditValueChanged is
				// raised by hand. Requests on read-only editors or objects that don't allow
				// toggling are dropped without effect.
				if (base.EditValue is SchemaComparisonObject schemaComparisonObject)
				{
					if (!base.Properties.ReadOnly && schemaComparisonObject.AllowToggleOperation)
					{
						schemaComparisonObject.IncludeInScript = value == CheckState.Checked;
						base.ViewInfo.RefreshDisplayText = true;
						base.ViewInfo.UpdateEditValue();
						OnEditValueChanged();
					}
				}
				else
				{
					base.CheckState = value;
				}
			}
		}

		protected override EditorClassInfo EditorClassInfo => IncludeCheckEditRepositoryItem.EditorInfo;
	}

	internal class IncludeCheckEditPainter : CheckEditPainter
	{
		internal static readonly Image WarningImage = ServiceManager.Images.GetImage(21);

		protected override void DrawCheck(ControlGraphicsInfoArgs args)
		{
			CheckEditViewInfo checkEditViewInfo = (CheckEditViewInfo)args.ViewInfo;
			if (!(checkEditViewInfo.EditValue is SchemaComparisonObject schemaComparisonObject))
			{
				base.DrawCheck(args);
				return;
			}
			// With no operation, identical objects draw no check at all. Objects with a warning
			// message draw only the icon. Anything else falls through to the normal check.
			if (schemaComparisonObject.Operation == SyncActions.None)
			{
				if (schemaComparisonObject.State == ComparisonState.Identical)
				{
					return;
				}
				if (!string.IsNullOrEmpty(schemaComparisonObject.WarningMessage))
				{
					DrawWarningIcon(WarningImage, args);
					return;
				}
			}
			else if (!schemaComparisonObject.AllowToggleOperation)
			{
				// A fixed operation still shows whether the object is included, but greyed out so
				// it can't look clickable.
				checkEditViewInfo.CheckInfo.CheckState = (schemaComparisonObject.IncludeInScript ? CheckState.Checked : CheckState.Unchecked);
				checkEditViewInfo.CheckInfo.State = ObjectState.Disabled;
			}
			base.DrawCheck(args);
		}

		private void DrawWarningIcon(Image image, ControlGraphicsInfoArgs args)
		{
			// Centres the icon horizontally, shifted one pixel right, and places it 2 pixels below
			// the top. For example, a bounds width of 20 and an image width of 16 give an offset
			// of (20-16)/2+1 = 3.
			int num = (args.Bounds.Width - WarningImage.Width) / 2 + 1;
			args.Cache.Graphics.DrawImageUnscaled(image, args.Bounds.X + num, args.Bounds.Y + 2);
		}
	}
}
