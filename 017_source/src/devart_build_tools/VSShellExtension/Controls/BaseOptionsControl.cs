using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Devart.Shell.Common.Utils;
using Devart.Shell.UI.Forms.Options;

namespace Devart.Shell.Controls
{
	public class BaseOptionsControl : OptionPage
	{
		public BaseOptionsControl ()
		{
			Font = VisualStyleConstants.FontUI;
			Size = _defaultSize.Value;
			Margin = new System.Windows.Forms.Padding( 4 );
		}

		protected bool loading;

		// Workaround for a weird behavior of the options window when the initial control size in "design" forms 
		// differs from it in execution form and a forms resizes in runtime. In this case after opening and closing 
		// acces violation occurs.
		private static readonly Lazy<System.Drawing.Size> _defaultSize = new Lazy<System.Drawing.Size>( () =>
		{
			var shell = ServiceManager.GetService<IShell>();
			if ( shell != null && shell.IdeType == IdeType.Vs2019 )
			{
				return WinUtils.GetWinCurrentTheme() == WinUtils.AppStyleType.HighContrast
					? new System.Drawing.Size( 460, 334 )
					: new System.Drawing.Size( 400, 289 );
			}
			return new System.Drawing.Size( 408, 292 );
		} );
	}
}
