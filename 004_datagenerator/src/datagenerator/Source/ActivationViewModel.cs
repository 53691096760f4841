/*
 * Drives a license activation dialog. The user enters a key, the view model validates it
 * asynchronously through the license manager, and bindable properties with change notification
 * switch the error text, a manual-activation panel and a license-owner card on or off. Both the
 * key path (Activate) and the file path (OnLicenseInfoPropertyChanged, raised by the nested
 * LicenseInfoViewModel) register a temporary handler with the manager. In both, the license counts
 * as loaded only if that handler saw a licensed context, and then the same visibility flags are
 * updated. A non-null cancellationTokenSource marks a validation in flight, which
 * ConfirmCancelActivation and Dispose use to stop it.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Input;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Utils;
using ServiceManager = Devart.Shell.ServiceManager;
using Activation;
using LicenseModels;
using Licensing2;
using Requests;
using Resources2;
using Views;
using LicenseManager = g.ActivationManager;
using LicenseContext = aj.LicenseContext;
using ActivationResult = Licensing.Results.ActivationResult;
using ICommand = System.Windows.Input.ICommand;

namespace xDxPa1ffKe1HFR5lDxs
{
	internal class ActivationViewModel : ViewModelBase, IDisposable
	{
		private IProductInfo productInfo;

		private bool errorVisible;

		private bool canActivateManually;

		private bool manualActivationVisible;

		private bool activateEnabled;

		private string error;

		private string activationKey;

		private bool licenseInformationVisible;

		private string licenseInformationUser;

		private string licenseInformationEmail;

		private string licenseInformationAvatar;

		private Color licenseInformationAvatarColor;

		/// <summary>
		/// Non-null only while Activate is awaiting validation; it is reset to null in Activate's
		/// finally block, so ConfirmCancelActivation reports nothing to cancel afterwards.
		/// </summary>
		private CancellationTokenSource cancellationTokenSource;

		private LicenseManager licenseManager;

		/// <summary>
		/// Set by TryActivate; when true, a successful load closes the view, so View must then be a
		/// Windows Forms Form for the cast to succeed.
		/// </summary>
		private bool closeOnActivation;

		private LicenseInfoViewModel licenseInfo;

		private ICommand activateCommand;

		private ICommand manualActivateCommand;

		private ICommand openWebsiteCommand;

		private Image productImage;

		public ActivationViewModel(IProductInfo e, LicenseManager f)
		{
			productInfo = e;
			licenseManager = f;
			licenseInfo = new LicenseInfoViewModel(e, f);
			// Subscribing here lets a property change on the nested license info view model load a
			// license from file, independently of the key path.
			GetLicenseInfo().PropertyChanged += OnLicenseInfoPropertyChanged;
			productImage = e.GetImage(ProductImage.Header);
			// The manual-activate command runs Activate (online key validation), while the
			// activate command runs ShowManualActivation, which builds an activation request
			// instead.
			manualActivateCommand = new RelayCommand(Activate);
			activateCommand = new RelayCommand(ShowManualActivation);
			openWebsiteCommand = new RelayCommand(OpenWebsite);
		}

		public void Dispose()
		{
			// Cancelling lets an awaiting Activate finish through its finally block rather than
			// keep validating after the dialog is gone.
			if (cancellationTokenSource != null)
			{
				cancellationTokenSource.Cancel();
			}
			if (licenseManager != null)
			{
				licenseManager = null;
			}
		}

		public LicenseInfoViewModel GetLicenseInfo()
		{
			return licenseInfo;
		}

		public ICommand GetActivateCommand()
		{
			return activateCommand;
		}

		public ICommand GetManualActivateCommand()
		{
			return manualActivateCommand;
		}

		public ICommand GetOpenWebsiteCommand()
		{
			return openWebsiteCommand;
		}

		public IActivationView View { get; set; }

		public Image GetProductImage()
		{
			return productImage;
		}

		public string ActivationKey
		{
			get
			{
				return activationKey;
			}
			set
			{
				if (!(activationKey == value))
				{
					activationKey = value;
					// The Activate button enables only for keys of at least 50 characters: a
					// 49-character key leaves it disabled, a 50-character key enables it.
					ActivateEnabled = activationKey.Length >= 50;
					OnPropertyChanged("ActivationKey");
				}
			}
		}

		public bool ErrorVisible
		{
			get
			{
				return errorVisible;
			}
			set
			{
				if (errorVisible != value)
				{
					errorVisible = value;
					OnPropertyChanged("ErrorVisible");
				}
			}
		}

		public bool CanActivateManually
		{
			get
			{
				return canActivateManually;
			}
			set
			{
				if (canActivateManually != value)
				{
					canActivateManually = value;
					OnPropertyChanged("CanActivateManually");
				}
			}
		}

		public bool ManualActivationVisible
		{
			get
			{
				return manualActivationVisible;
			}
			set
			{
				if (manualActivationVisible != value)
				{
					manualActivationVisible = value;
					OnPropertyChanged("ManualActivationVisible");
				}
			}
		}

		internal void TryActivate()
		{
			// An empty or null key is ignored, so the view is never flagged to close without a
			// validation having started.
			if (!string.IsNullOrEmpty(ActivationKey))
			{
				GetManualActivateCommand().Execute(null);
				// Activate is async void and returns to this caller at its first await that does
				// not complete at once, so in that case the flag is already set when the
				// validation result is processed.
				closeOnActivation = true;
			}
		}

		public bool ActivateEnabled
		{
			get
			{
				return activateEnabled;
			}
			set
			{
				if (activateEnabled != value)
				{
					activateEnabled = value;
					OnPropertyChanged("ActivateEnabled");
				}
			}
		}

		public string Error
		{
			get
			{
				return error;
			}
			set
			{
				if (error != value)
				{
					error = value;
					OnPropertyChanged("Error");
				}
			}
		}

		public bool LicenseInformationVisible
		{
			get
			{
				return licenseInformationVisible;
			}
			set
			{
				if (licenseInformationVisible != value)
				{
					licenseInformationVisible = value;
					OnPropertyChanged("LicenseInformationVisible");
				}
			}
		}

		public string LicenseInformationUser
		{
			get
			{
				return licenseInformationUser;
			}
			set
			{
				if (licenseInformationUser != value)
				{
					licenseInformationUser = value;
					OnPropertyChanged("LicenseInformationUser");
				}
			}
		}

		public string LicenseInformationEmail
		{
			get
			{
				return licenseInformationEmail;
			}
			set
			{
				if (licenseInformationEmail != value)
				{
					licenseInformationEmail = value;
					OnPropertyChanged("LicenseInformationEmail");
				}
			}
		}

		public string LicenseInformationAvatar
		{
			get
			{
				return licenseInformationAvatar;
			}
			set
			{
				if (licenseInformationAvatar != value)
				{
					licenseInformationAvatar = value;
					OnPropertyChanged("LicenseInformationAvatar");
				}
			}
		}

		public Color LicenseInformationAvatarColor
		{
			get
			{
				return licenseInformationAvatarColor;
			}
			set
			{
				if (licenseInformationAvatarColor != value)
				{
					licenseInformationAvatarColor = value;
					OnPropertyChanged("LicenseInformationAvatarColor");
				}
			}
		}

		/// <summary>
		/// Returns true only when a validation is running and the user declines to stop it; returns
		/// false when nothing is running or after cancelling at the user's request.
		/// </summary>
		internal bool ConfirmCancelActivation()
		{
			if (cancellationTokenSource == null)
			{
				return false;
			}
			if (Messages.AskQuestion((System.Windows.Forms.IWin32Window)View, Strings.Lookup("License request canceled. Do you want to stop the validation procedure?")))
			{
				if (cancellationTokenSource != null)
				{
					cancellationTokenSource.Cancel();
				}
				return false;
			}
			return true;
		}

		private async void Activate()
		{
			bool validLicenseLoaded = false;
			// Captures validLicenseLoaded by closure; the manager invokes it while loading, and it
			// fills in the owner card only when the context is licensed and I7nutnmddl also holds.
			EventHandler eventHandler = delegate
			{
				if (LicenseContext.Current.Licensed && LicenseContext.Current.I7nutnmddl())
				{
					validLicenseLoaded = true;
					ShowLicenseInformation(productInfo);
				}
			};
			// Registered before validation starts so no load notification is missed; the finally
			// block removes it even when validation throws or is cancelled.
			licenseManager.dDZQViw8HA(eventHandler);
			BeginValidatingLicense();
			ActivationResult validateResult;
			try
			{
				// Created inside the try so the finally block always clears it, whatever the
				// outcome of the awaited call.
				cancellationTokenSource = new CancellationTokenSource();
				validateResult = await licenseManager.NwBQ97tYjG(productInfo, ActivationKey, cancellationTokenSource.Token, true);
			}
			finally
			{
				EndValidatingLicense();
				licenseManager.wKBQmWSM9V(eventHandler);
				cancellationTokenSource = null;
			}
			// On failure, Pc8qodKOQl on the result decides whether the manual activation option is
			// offered alongside the error message.
			if (!validateResult.YHtqMLlBhB())
			{
				ErrorVisible = true;
				CanActivateManually = validateResult.Pc8qodKOQl;
				Error = validateResult.Message;
			}
			else
			{
				ErrorVisible = false;
				ManualActivationVisible = false;
				LicenseInformationVisible = false;
				// A successful result is not enough on its own: the owner card is shown only if
				// the handler actually observed a licensed context during validation.
				if (validLicenseLoaded)
				{
					LicenseInformationVisible = true;
					if (closeOnActivation)
					{
						((System.Windows.Forms.Form)View).Close();
					}
				}
				else
				{
					ErrorVisible = true;
					Error = Strings.Lookup("License data has not been loaded. Report this issue to the https://support.example/ website with details on how to reproduce it.");
				}
			}
		}

		private void BeginValidatingLicense()
		{
			if (View != null)
			{
				View.aMViVNBEGw();
			}
		}

		private void EndValidatingLicense()
		{
			if (View != null)
			{
				View.p2TimMAl2M();
			}
		}

		private void ShowManualActivation()
		{
			ErrorVisible = false;
			ManualActivationVisible = true;
			// The request is built from the manager's parameters, the product and the current key,
			// then handed to the license info view model through Gq06zMJ8hL.
			GetLicenseInfo().Gq06zMJ8hL(RequestBuilder.BuildRequest(licenseManager.Parameters, productInfo, ActivationKey));
		}

		private void ShowLicenseInformation(IProductInfo e)
		{
			// Reads owner details from the current license context rather than from the validation
			// result, so it depends on the context having been loaded first.
			ILicenseOwner owner = LicenseContext.Current.IWNu0EBpVZ();
			LicenseInformationUser = owner.FirstName + " " + owner.LastName;
			LicenseInformationEmail = owner.Email;
			LicenseInformationAvatar = Strings.BuildAvatarInitials(owner.FirstName, owner.LastName);
			// The avatar colour comes from a seed supplied by the context, so the same seed always
			// yields the same palette colour.
			LicenseInformationAvatarColor = Colors.Palette.ColorFromSeed(LicenseContext.Current.yTwuKWiOZd());
		}

		private void OpenWebsite()
		{
			MiscUtils.OpenLinkNewWindow(productInfo.GetString(ProductInfoString.ProductWebSite));
		}

		private void OnLicenseInfoPropertyChanged(object e, System.ComponentModel.PropertyChangedEventArgs f)
		{
			// Only one property name, looked up from the resource string table, triggers loading;
			// every other change on the license info view model is ignored.
			if (f.PropertyName == Resources.ResourceStrings.GetString2(27186))
			{
				bool validLicenseLoaded = false;
				EventHandler eventHandler = delegate
				{
					if (LicenseContext.Current.Licensed && LicenseContext.Current.I7nutnmddl())
					{
						validLicenseLoaded = true;
						ShowLicenseInformation(productInfo);
					}
				};
				licenseManager.dDZQViw8HA(eventHandler);
				try
				{
					// Loads synchronously from the chosen file and the key held by the license
					// info view model, with the same handler pattern as Activate but no
					// cancellation token.
					licenseManager.JNrQcBu2RT(GetLicenseInfo().FileName, GetLicenseInfo().sX96SfVuXd().ActivationKey, productInfo);
				}
				finally
				{
					licenseManager.wKBQmWSM9V(eventHandler);
				}
				ErrorVisible = false;
				ManualActivationVisible = false;
				LicenseInformationVisible = false;
				// Mirrors the success branch of Activate: show the owner card and optionally
				// close, or report that license data was not loaded.
				if (validLicenseLoaded)
				{
					LicenseInformationVisible = true;
					if (closeOnActivation)
					{
						((System.Windows.Forms.Form)View).Close();
					}
				}
				else
				{
					ErrorVisible = true;
					Error = Strings.Lookup("License data has not been loaded. Report this issue to the https://support.example/ website with details on how to reproduce it.");
				}
			}
		}
	}
}
