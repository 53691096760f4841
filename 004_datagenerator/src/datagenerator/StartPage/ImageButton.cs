/*
 * Button subclass that adds three dependency properties (a normal image, a hot image and an image
 * stretch mode) so templates, styles and bindings can set them like any WPF property; the class
 * itself reads none of them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Devart.SytaTor.StartPage
{
	internal class ImageButton : Button
	{
		public static readonly DependencyProperty ImageNormalProperty = DependencyProperty.Register("ImageNormal", typeof(ImageSource), typeof(ImageButton), new UIPropertyMetadata(null));

		public static readonly DependencyProperty ImageHotProperty = DependencyProperty.Register("ImageHot", typeof(ImageSource), typeof(ImageButton), new UIPropertyMetadata(null));

		/// <summary>
		/// Unless set, the image is scaled uniformly and keeps its aspect ratio; both image
		/// properties default to null.
		/// </summary>
		public static readonly DependencyProperty ImageStretchProperty = DependencyProperty.Register("ImageStretch", typeof(Stretch), typeof(ImageButton), new UIPropertyMetadata(Stretch.Uniform));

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

		public Stretch ImageStretch
		{
			get
			{
				return (Stretch)GetValue(ImageStretchProperty);
			}
			set
			{
				SetValue(ImageStretchProperty, value);
			}
		}
	}
}
