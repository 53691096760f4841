/*
 * Button subclass that carries a normal and a hot image, a caption and a checked flag as
 * dependency properties for its template or bindings, plus a MenuEntry attached through
 * SetTabHeader and read back with GetTabHeader.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Menu;

namespace Devart.SytaTor.StartPage
{
	internal class TabHeaderButton : Button
	{
		/// <summary>
		/// A plain field, not a dependency property, so it cannot be bound or styled and changing
		/// it raises no notification.
		/// </summary>
		private MenuEntry _viewModel;

		public static readonly DependencyProperty ImageNormalProperty = 
			DependencyProperty.Register("ImageNormal", typeof(ImageSource), typeof(TabHeaderButton), new UIPropertyMetadata(null));

		public static readonly DependencyProperty ImageHotProperty =
			DependencyProperty.Register("ImageHot", typeof(ImageSource), typeof(TabHeaderButton), new UIPropertyMetadata(null));

		public static readonly DependencyProperty CaptionProperty =
			DependencyProperty.Register("Caption", typeof(string), typeof(TabHeaderButton), new UIPropertyMetadata(null));

		/// <summary>
		/// Unchecked unless set; the class itself never changes the flag.
		/// </summary>
		public static readonly DependencyProperty CheckedProperty =
			DependencyProperty.Register("Checked", typeof(bool), typeof(TabHeaderButton), new UIPropertyMetadata(false));

		public TabHeaderButton()
		{ }

		public ImageSource ImageNormal
		{
			get
			{
				return (ImageSource)GetValue(ImageNormalProperty);
			}
			set
			{
				SetValue(ImageNormalProperty, value);
			}
		}

		public ImageSource ImageHot
		{
			get
			{
				return (ImageSource)GetValue(ImageHotProperty);
			}
			set
			{
				SetValue(ImageHotProperty, value);
			}
		}

		public string Caption
		{
			get
			{
				return (string)GetValue(CaptionProperty);
			}
			set
			{
				SetValue(CaptionProperty, value);
			}
		}

		public bool Checked
		{
			get
			{
				return (bool)GetValue(CheckedProperty);
			}
			set
			{
				SetValue(CheckedProperty, value);
			}
		}

		internal MenuEntry GetTabHeader()
		{
			return this._viewModel;
		}

		/// <summary>
		/// Stores the reference as given, null included; nothing else in the class reads it.
		/// </summary>
		internal void SetTabHeader(MenuEntry value)
		{
			this._viewModel = value;
		}
	}
}
