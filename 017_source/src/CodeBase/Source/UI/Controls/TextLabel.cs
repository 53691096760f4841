using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;

using Devart.Common;

using Devart.Shell.Common.Win;
using Devart.Shell.UI;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// </summary>
	public class TextLabel : DevExpress.XtraEditors.MemoEdit
	{
		/// <summary>
		/// </summary>
		public TextLabel()
		{
			AutoSize = false;
			BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			TabStop = false;
			Cursor = Cursors.Arrow;
			Enabled = true;
			Properties.AcceptsTab = true;
			Properties.AcceptsReturn = false;
			Properties.HideSelection = true;
			Properties.WordWrap = true;
			Properties.ScrollBars = ScrollBars.None;
			Properties.AutoHeight = true;
			Properties.ReadOnly = true;
			Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(PropertiesBeforeShowMenu);
		}

		/// <summary>
		/// </summary>
		public FontStyle FontStyleDelta
		{
			get { return Properties.Appearance.FontStyleDelta; }
			set { Properties.Appearance.FontStyleDelta = value; }
		}

		/// <summary>
		/// </summary>
		protected override void OnGotFocus(System.EventArgs e)
		{
			base.OnGotFocus(e);
			Cursor = Cursors.IBeam;
			// If the caret was created and then lost focus then a generic Win32 caret is left over.
			// So if the caret exists on focus receive then we must destroy it.
			UnsafeNativeMethods.DestroyCaret();
		}

		/// <summary>
		/// </summary>
		protected override void OnLostFocus(System.EventArgs e)
		{
			base.OnLostFocus(e);
			Cursor = Cursors.Arrow;
		}

		void PropertiesBeforeShowMenu(object sender, DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs e)
		{
			foreach (DXMenuItem item in e.Menu.Items)
			{
				StringId menuId = (StringId)item.Tag;
				if (menuId == StringId.TextEditMenuCopy || menuId == StringId.TextEditMenuSelectAll)
					item.Visible = true;
				else
					item.Visible = false;
			}
		}
	}
}
