/*
 * Supplies the start page with theme resources, product branding, command bindings and an RSS
 * carousel. The constructor subscribes to the visual style service's StyleChanged event and then
 * calls the handler directly, so the resource dictionary holds every colour and brush before first
 * use. Each style change rewrites those resources, updates Skin and IsDark, and resets
 * EditionColor so it is recomputed. It then tells the current content model, if any, to refresh
 * its images. ReleaseResources removes the subscription and disposes the carousel. A content model
 * must be set before ContentView is read.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor.Trial;
using Imaging;
using RssFeed;
using Theming;
using bq;
using cn;
using ICommand = System.Windows.Input.ICommand;
using Visibility = System.Windows.Visibility;

namespace Start
{
	internal class StartPageViewModel : ViewModelBase
	{
		public static readonly string SkinPropertyName = "Skin";
		
		string skin;
		Brush editionColor;

		/// <summary>
		/// Created once; each style change overwrites its keys in place instead of building a new
		/// dictionary.
		/// </summary>
		readonly ResourceDictionary resources;

		bool isDark;
		string fEdition;
		string fProductNameLine1;
		string fProductNameLine2;
		object fProductLogo;

		IThemeView contentModel;
		RssCarousel rssCarousel;

		ICommand supportCommand;
		ICommand helpCommand;
		ICommand blogCommand;
		ICommand forumCommand;
		ICommand upgradeCommand;
		ICommand feedbackCommand;
		ICommand buyCommand;
		ICommand shoppingCartCommand;

		public StartPageViewModel()
		{
			resources = new ResourceDictionary();
			// The logo is rendered once at 65 by 75 and is not rebuilt on style changes.
			ProductLogo = XamlImage.LoadFrameworkElement(ImageResources.Logo, 65, 75); 

			// The carousel is owned by this view model and disposed in ReleaseResources.
			SetRequestNavigate(new RssCarousel { RequestNavigate = new OpenUrlCommand(string.Empty, "RSS") });
			
			ServiceManager.VisualStyle.StyleChanged += VisualStyle_StyleChanged;
			// Calling the handler directly fills the resources for the current style before any
			// change event arrives.
			VisualStyle_StyleChanged(ServiceManager.VisualStyle, EventArgs.Empty);
		}

		public void ReleaseResources()
		{
			// The style service is looked up without requiring it; when it is absent, there is
			// nothing to unsubscribe.
			IVisualStyleService visualStyle = ServiceManager.TryGetService<IVisualStyleService>();
			if (visualStyle != null)
			{
				visualStyle.StyleChanged -= VisualStyle_StyleChanged;
			}

			if (GetRequestNavigate() != null)
			{
				GetRequestNavigate().Dispose();
				// Clearing the field makes a second ReleaseResources call skip disposal.
				SetRequestNavigate(null);
			}
		}

		public ResourceDictionary GetResources()
		{
			return resources;
		}

		public bool GetIsDark()
		{
			return isDark;
		}

		void SetIsDark(bool value)
		{
			isDark = value;
		}

		public string Skin
		{
			get { return skin; }
			set
			{
				// Notification is raised only when the value differs, so a style event carrying
				// the same style name stays silent.
				if (skin != value)
				{
					skin = value;
					OnPropertyChanged(SkinPropertyName);
				}
			}
		}

		public Visibility EditionVisible
		{
			get
			{
				if (!string.IsNullOrEmpty(Edition))
					return Visibility.Visible;
				// Hidden rather than Collapsed keeps the edition label's layout space when there
				// is no edition.
				return Visibility.Hidden;
			}
		}

		public Visibility BetaVisible
		{
			get
			{
				if (ServiceManager.Shell.ProductInfo.BuildType != BuildType.Beta)
					return Visibility.Hidden;
				return Visibility.Visible;
			}
		}

		public string Edition { get => fEdition; set => fEdition = value; }
		public string ProductNameLine1 { get => fProductNameLine1; set => fProductNameLine1 = value; }
		public string ProductNameLine2 { get => fProductNameLine2; set => fProductNameLine2 = value; }
		public object ProductLogo { get => fProductLogo; private set => fProductLogo = value; }

		public Brush EditionColor
		{
			get
			{
				// The brush is built lazily from the branding colour for Edition, keeping only its
				// red, green and blue; a null field forces a rebuild on the next read.
				if (editionColor == null)
				{
					System.Drawing.Color col = p.ProductBranding.GetEditionColorByName(Edition);
					editionColor = new SolidColorBrush(Color.FromRgb(col.R, col.G, col.B));
				}
				return editionColor;
			}
			
			set
			{
				editionColor = value;
				// Notification is raised even when null is set, so bindings read the getter again
				// and receive a freshly computed brush.
				OnPropertyChanged("EditionColor");
			}
		}

		public IThemeView GetContentModel()
		{
			return contentModel;
		}

		public void SetContentModel(IThemeView value)
		{
			contentModel = value;
		}

		/// <summary>
		/// Throws if no content model has been set, because GetContentModel returns null and View
		/// is then read on it.
		/// </summary>
		public IStartPageContent ContentView => GetContentModel().View;

		public Visibility GetShoppingCartVisibility()
		{
			// Visible only when a shopping-cart command has been assigned.
			if (GetShoppingCartCommand() == null)
				return Visibility.Hidden;
			return Visibility.Visible;
		}

		public Visibility ShopingCartVisible
		{
			get
			{
				if (!ProductLicense.CanActivate)
					return Visibility.Collapsed;
				return Visibility.Visible;
			}
		}

		public RssCarousel GetRequestNavigate()
		{
			return rssCarousel;
		}

		void SetRequestNavigate(RssCarousel value)
		{
			rssCarousel = value;
		}

		#region Commands

		public ICommand SupportCommand { get => supportCommand; set => supportCommand = value; }
		public ICommand HelpCommand { get => helpCommand; set => helpCommand = value; }
		public ICommand BlogCommand { get => blogCommand; set => blogCommand = value; }
		public ICommand ForumCommand { get => forumCommand; set => forumCommand = value; }

		public ICommand GetUpgradeCommand()
		{
			return upgradeCommand;
		}

		public void SetUpgradeCommand(ICommand value)
		{
			upgradeCommand = value;
		}

		public ICommand FeedbackCommand { get => feedbackCommand; set => feedbackCommand = value; }
		public ICommand BuyCommand { get => buyCommand; set => buyCommand = value; }

		public ICommand GetShoppingCartCommand()
		{
			return shoppingCartCommand;
		}

		public void SetShoppingCartCommand(ICommand value)
		{
			shoppingCartCommand = value;
		}

		#endregion

		void VisualStyle_StyleChanged(object sender, EventArgs e)
		{
			var vStyle = (IVisualStyleService)sender;

			resources["WindowColor"] = BitmapExtensions.ToWpfColor(vStyle.GetColor(SkinColors.WindowColor));
			resources["ForeColor"] = BitmapExtensions.ToWpfColor(vStyle.GetColor(SkinColors.ForeColor));
			resources["TextHighLight"] = BitmapExtensions.ToWpfColor(vStyle.GetColor(SkinColors.TextHighlightColor));
			resources["BorderColor"] = BitmapExtensions.ToWpfColor(vStyle.GetColor(SkinColors.BorderColor));
			resources["RssForeColor"] = BitmapExtensions.ToWpfColor(vStyle.GetColor(SkinColors.TextHighlightColor));
			resources["RssBackground"] = BitmapExtensions.ToWpfColor(vStyle.GetColor(SkinColors.WindowColor));
			resources["HeaderColor"] = BitmapExtensions.ToWpfColor(vStyle.GetColor(SkinColors.ActiveCaption));
			// Alpha 100 out of 255 makes the selection colour a translucent version of the
			// highlight colour.
			resources["SelectionColor"] = BitmapExtensions.ToWpfColor(System.Drawing.Color.FromArgb(100, vStyle.GetColor(SkinColors.TextHighlightColor)));
			resources["TabHeaderDecorationColor"] = BitmapExtensions.ToWpfColor(vStyle.GetColor(SkinColors.TextHighlightColor));

			resources["WindowColorBrush"] = new SolidColorBrush(BitmapExtensions.ToWpfColor(vStyle.GetColor(SkinColors.WindowColor)));
			resources["ForeColorBrush"] = new SolidColorBrush(BitmapExtensions.ToWpfColor(vStyle.GetColor(SkinColors.ForeColor)));
			resources["TextHighLightBrush"] = new SolidColorBrush(BitmapExtensions.ToWpfColor(vStyle.GetColor(SkinColors.WindowColor)));
			resources["BorderColorBrush"] = new SolidColorBrush(BitmapExtensions.ToWpfColor(vStyle.GetColor(SkinColors.BorderColor)));
			// Grayed text is the foreground colour at alpha 180 out of 255.
			resources["GrayedTextBrush"] = new SolidColorBrush(BitmapExtensions.ToWpfColor(System.Drawing.Color.FromArgb(180, vStyle.GetColor(SkinColors.ForeColor))));
			resources["BetaBackgroundBrush"] = new SolidColorBrush(BitmapExtensions.ToWpfColor(vStyle.GetColor(SkinColors.Highlight)));

			SetIsDark(vStyle.IsDark);
			Skin = vStyle.Style.ToString();

			// Resetting clears the cached brush and raises EditionColor, so the brush is rebuilt
			// for the new style.
			EditionColor = null;
			
			// The content model is optional here; when present, it rebuilds its own images for the
			// new skin.
			GetContentModel()?.SkinChanged();
		}
	}

}
