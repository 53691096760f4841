/*
 * View model for a start-page menu item: its name, title, text, image, colors, command and badges.
 * Image and ForeColor are built lazily from the shell's image and skin services and then cached,
 * and a disabled item gets a dimmed alpha of 0x64 in both the color and the image. Within this
 * class only the Image setter raises PropertyChanged.
 */
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;
using System.Text;
using System;
using Badges2;
using Shell = Devart.Shell;

namespace ViewModels
{
	internal class MenuItemViewModel : Shell.Common.ViewModelBase
	{
		private string _title;
		private object _imageHot;
		private object _image;
		private Brush _foreColor;
		private readonly string _name;
		private string _description;
		private string _tooltip;
		private int _imageKey;
		private bool _enabled;
		private int _imageSize;
		private ICommand _command;
		private IList<Badge> _badges;

		public MenuItemViewModel(string name)
		{
			this._name = name;
			// Defaults are 48-unit square images, index -1 meaning no indexed image, an empty
			// badge list and enabled.
			this.SetImageSize(48);
			this.SetImageIndex(-1);
			this.Badges = new List<Badge>();
			this.Enabled = true;
		}

		#region Properties
		public string Name
		{
			get
			{
				return _name;
			}
		}

		public string Title
		{
			get
			{
				return _title;
			}
			set
			{
				// Strips every ampersand, so "&Open" becomes "Open"; the value must not be null.
				_title = value.Replace("&", string.Empty);
			}
		}

		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description = value;
			}
		}

		public string Tooltip
		{
			get
			{
				return _tooltip;
			}
			set
			{
				_tooltip = value;
			}
		}

		public int GetImageIndex()
		{
			return _imageKey;
		}

		public void SetImageIndex(int value)
		{
			_imageKey = value;
		}

		public bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				_enabled = value;
			}
		}

		public int GetImageSize()
		{
			return _imageSize;
		}

		public void SetImageSize(int value)
		{
			_imageSize = value;
		}

		public Brush ForeColor
		{
			get
			{
				if (this._foreColor == null)
				{
					System.Drawing.Color color = Shell.ServiceManager.VisualStyle.GetColor(Shell.SkinColors.ItemNormalFore);
					// Cached after first use, so a later Enabled change shows only once the Image
					// setter clears the cache.
					this._foreColor = new SolidColorBrush(System.Windows.Media.Color.FromArgb(this.Enabled ? (byte)0xff : (byte)0x64, color.R, color.G, color.B));
				}
				return this._foreColor;
			}
		}

		public object Image
		{
			get
			{
				if (this._image != null)
					return this._image;

				// With index -1 and no assigned image, the getter returns null.
				if (this.GetImageIndex() != -1 && this._image == null)
				{
					string base64 = Shell.ServiceManager.Images.GetXaml(this.GetImageIndex(), Shell.SkinColors.AccentColor);
					// The result is cached too, so the dimming from Enabled is fixed at first
					// access.
					this._image = Shell.Common.XamlImage.LoadFrameworkElement(GetEnabledImage(base64), this.GetImageSize(), this.GetImageSize());
				}
				return this._image;
			}
			set
			{
				if (this._image != value)
				{
					this._image = value;
					this._foreColor = null;
					this.OnPropertyChanged("Image");
				}
			}
		}

		public object ImageHot
		{
			get
			{
				if (this._imageHot == null)
					return this.Image;
				else
					return this._imageHot;
			}
			set
			{
				this._imageHot = value;
			}
		}

		public ICommand GetCommand()
		{
			return _command;
		}

		public void SetCommand(ICommand value)
		{
			_command = value;
		}

		public IList<Badge> Badges
		{
			get
			{
				return _badges;
			}
			private set
			{
				_badges = value;
			}
		}
		#endregion

		public override string ToString()
		{
		    return Title;
		}

		private string GetEnabledImage(string base64)
		{
			if (Enabled)
				return base64;

			StringBuilder sb = new StringBuilder(base64);
			// Replaces every "#FF" in the markup, so "#FF336699" becomes "#64336699", which gives
			// full-alpha colors the same 0x64 alpha as ForeColor.
			sb.Replace("#FF", "#64");
			return sb.ToString();
		}
	}
}
