/*
 * Button subclass that exposes an image, its stretch mode, a shadow color and a blur radius as
 * dependency properties for templates and styles to use; the class itself only stores them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Devart.SytaTor.StartPage
{
	internal class ImageButtonWithShadow : Button
	{
		public static readonly DependencyProperty ImageNormalProperty = DependencyProperty.Register("ImageNormal", typeof(ImageSource), typeof(ImageButtonWithShadow), new UIPropertyMetadata(null));

		public static readonly DependencyProperty ShadowColorProperty = DependencyProperty.Register("ShadowColor", typeof(Color), typeof(ImageButtonWithShadow), new UIPropertyMetadata(Colors.Black));

		/// <summary>
		/// Stretch.Uniform keeps the image's aspect ratio when it is scaled.
		/// </summary>
		public static readonly DependencyProperty ImageStretchProperty = DependencyProperty.Register("ImageStretch", typeof(Stretch), typeof(ImageButtonWithShadow), new UIPropertyMetadata(Stretch.Uniform));

		public static readonly DependencyProperty ShadowBlurRadiusProperty = DependencyProperty.Register("ShadowBlurRadius", typeof(int), typeof(ImageButtonWithShadow), new UIPropertyMetadata(0));

		/// <summary>
		/// Assigns 8 as a local value, which outranks both the registered default of 0 and any
		/// style setter, so a style cannot change the radius; only setting it on the instance or
		/// binding it can.
		/// </summary>
		public ImageButtonWithShadow()
		{
		    ShadowBlurRadius = 8;
		}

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

		public Color ShadowColor
		{
			get
			{
				return (Color)GetValue(ShadowColorProperty);
			}
			set
			{
				SetValue(ShadowColorProperty, value);
			}
		}

		public int ShadowBlurRadius
		{
			get
			{
				return (int)GetValue(ShadowBlurRadiusProperty);
			}
			set
			{
				SetValue(ShadowBlurRadiusProperty, value);
			}
		}
	}
}
