/*
 * Holds the display state of one toolbar entry for WPF binding. The Image getter builds the image
 * once from the shell image service by icon id and caches it. When the item is disabled,
 * GetGrayXaml alters the XAML before it loads. The foreground brush is also computed once from a
 * shell skin color and is cleared whenever Image is replaced.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using Devart.Shell.Common;
using System.Windows.Input;

namespace Oj3Uyck0PT6l1Lmehr
{
	internal class ToolbarItem : ViewModelBase
	{
		private string name;
		private object hotImage;
		private object image;
		private Brush foreColor;
		private string description;
		private string toolTip;
		/// <summary>
		/// -1 means no icon, so Image stays null unless it is assigned directly.
		/// </summary>
		private int imageId = -1;
		private bool enabled = true;
		/// <summary>
		/// Sets the width and height used when the image is built from the icon id.
		/// </summary>
		private int imageSize = 48;
		private ICommand command;
		private IList<Badge> badges;

		public ToolbarItem()
		{
			Badges = new List<Badge>();
		}

		public string Name
		{
			get { return name; }
			// Removes every occurrence of a resource string from the name. value must not be null,
			// because Replace is called on it.
			set { name = value.Replace(Resources.ResourceStrings.GetString2(13382), string.Empty); }
		}
		public string Description
		{
			get { return description; }
			set { description = value; }
		}
		public string Tooltip
		{
			get { return toolTip; }
			set { toolTip = value; }
		}
		public int GetIconId()
		{
			return imageId;
		}
		public void SetIconId(int value)
		{
			imageId = value;
		}
		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}
		public int GetImageSize()
		{
			return imageSize;
		}
		public void SetImageSize(int value)
		{
			imageSize = value;
		}
		public Brush ForeColor
		{
			get
			{
				if (foreColor == null)
				{
					var color = Devart.Shell.ServiceManager.VisualStyle.GetColor((Devart.Shell.SkinColors)16);
					// Keeps the skin color's RGB and uses alpha 255 when enabled or 100 when
					// disabled. Because the brush is cached, later changes to Enabled show only
					// after Image is set again.
					foreColor = new SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)(Enabled ? 255 : 100), color.R, color.G, color.B));
				}
				return foreColor;
			}
		}
		public object Image
		{
			get
			{
				if (image != null)
				{
					return image;
				}
				// The result is cached, so a later change to Enabled does not regray an image that
				// is already built.
				if (GetIconId() != -1 && image == null)
				{
					var xaml = Devart.Shell.ServiceManager.Images.GetXaml(GetIconId(), (Devart.Shell.SkinColors)15);
					image = XamlImage.LoadFrameworkElement(GetGrayXaml(xaml), GetImageSize(), GetImageSize());
				}

				return image;
			}
			set
			{
				// Notifies only on a reference change, and clears the cached brush so the next
				// read rebuilds it.
				if (image != value)
				{
					image = value;
					foreColor = null;
					OnPropertyChanged(Resources.ResourceStrings.GetString2(13388));
				}
			}
		}

		public object ImageHot
		{
			get
			{
				// Without a separate hot image, the normal image is shown.
				if (hotImage == null)
				{
					return Image;
				}

				return hotImage;
			}
			set { hotImage = value; }
		}

		public ICommand GetCommand()
		{
			return command;
		}

		public void SetCommand(ICommand value)
		{
			command = value;
		}

		public IList<Badge> Badges
		{
			get { return badges; }
			private set { badges = value; }
		}

		public override string ToString()
		{
			return Name;
		}

		private string GetGrayXaml(string xaml)
		{
			// Enabled items use the XAML as it is. Otherwise one resource string is replaced by
			// another throughout the markup.
			if (Enabled)
			{
				return xaml;
			}

			var builder = new StringBuilder(xaml);
			builder.Replace(Resources.ResourceStrings.GetString2(13402), Resources.ResourceStrings.GetString2(13412));

			return builder.ToString();
		}
	}
}
