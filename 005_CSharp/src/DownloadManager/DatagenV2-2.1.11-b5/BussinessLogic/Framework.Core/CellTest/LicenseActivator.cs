/*
 * Keeps a product's license state in step with a license file on disk and with product-activation
 * events. RefreshLicenseState applies the product's license file, and falls back to the path
 * LicenseUtils.kyc63mpGSn gives for a null product. It also sets up a file watcher and an event
 * listener whose callbacks reload that state. Activation by key or by configured license number
 * goes through ProductRegistrar, with the watcher's events switched off until a finally block
 * restores them. CheckStatusInBackground asks LicenseVerifier for a status on a thread-pool task
 * and reacts to it, and these paths share loadedLicensePath and licenseReset.
 */
using Devart.SytaTor.Trial;
using Devart.LicensingService;
using Devart.Shell;
using SJ3j6NFqJ17jeJguhM;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using WnwUs7WSRTpvaVWIw1M;
using Licensing;
using HgAOeyWOej9Xp2NYuKR;
using hpd0TaU9fj0GV4y13D;
using IprtKQWW28EE9rcRUtG;
using MH2TZU7mKlPkVVqPXx;
using NlcoDKWyUXXrdOPHmvQ;
using a2Fh6UWij7eSHCqtJNS;
using q515Z7nHdwCNSIGLc9;
using ProductInstallation;

namespace LicenseActivation
{
	/// <summary>
	/// Provides methods for license verification and activation.
	/// </summary>
	internal class LicenseActivator
	{
		/// <summary>
		/// Path last passed to LicenseManager.ApplyLicenseKey. ApplyLicenseFile skips a path equal
		/// to it, and ReloadLicense clears it to force the file to be applied again.
		/// </summary>
		private string loadedLicensePath;

		/// <summary>
		/// Set by ResetLicense. Cleared by a successful key activation, a received activation key
		/// or a license-file change. While true, RefreshLicenseState skips the product file and
		/// applies the default path.
		/// </summary>
		private bool licenseReset;

		/// <summary>
		/// Created lazily and only when the product's license directory exists, so it can stay
		/// null; every use checks for null first.
		/// </summary>
		private LicenseFileWatcher licenseFileWatcher;

		private ActivationKeyListener activationKeyListener;

		/// <summary>
		/// Set only at the end of the background status task, whatever the status was, and never
		/// set back to false.
		/// </summary>
		private bool statusChecked;

		private ILicenseService licenseService;

		/// <summary>
		/// The constructor sets this to true; when true, ResetLicense ends by calling
		/// LicenseUtils.ValidateLicense.
		/// </summary>
		private bool validateOnStart;

		/// <summary>
		/// Gets or sets license verification service.
		/// </summary>
		public ILicenseService LicenseService
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return licenseService;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				licenseService = value;
			}
		}

		public bool StatusChecked
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return statusChecked;
			}
		}

		public bool ValidateOnStart
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return validateOnStart;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				validateOnStart = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LicenseActivator()
		{
			ValidateOnStart = true;
		}

		/// <summary>
		/// Checks the license status in the background.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CheckStatusInBackground(IProductInfo product)
		{
			// Runs on the thread pool. If anything inside throws, the exception does not reach the
			// caller and statusChecked stays unchanged.
			Task.Run(delegate
			{
				// Valid, and any status not listed below, leads to no action.
				switch (GetLicenseStatus(product))
				{
				case LisenseStatus.Expired:
					TrialNotifications.lhoq22P18W().pGwfz1fDoh();
					break;
				case LisenseStatus.ExpiredInTwoWeeksOrLess:
					TrialNotifications.lhoq22P18W().eOofMfWe6w();
					break;
				case LisenseStatus.OutOfDate:
					// An out-of-date license is activated again with the key
					// LicenseStore.WY98Qlq7Op returns, without the config fallback; the result is
					// ignored.
					ActivateWithKey(product, LicenseStore.WY98Qlq7Op(product), CancellationToken.None, canActivateWithConfig: false);
					break;
				case LisenseStatus.None:
					ResetLicense(product);
					break;
				}
				statusChecked = true;
			});
		}

		/// <summary>
		/// Verifies a current license for specified product.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RefreshLicenseState(IProductInfo product)
		{
			// The product file is applied only if it exists, no reset is pending and its path
			// differs from the last one applied. If LicenseManager still reports no license after
			// that, the file is moved aside.
			string licensePath = LicenseUtils.kyc63mpGSn(product);
			EnsureWatchers(product);
			if (File.Exists(licensePath) && !licenseReset && ApplyLicenseFile(licensePath) && !LicenseManager.IsLicensed())
			{
				RenameLicenseFile(licensePath);
			}
			// Example: after ResetLicense, licenseReset is true, so the product file is skipped
			// above and this branch applies the default path instead.
			if (string.IsNullOrEmpty(loadedLicensePath) || !LicenseManager.IsLicensed() || licenseReset)
			{
				string defaultLicensePath = LicenseUtils.kyc63mpGSn(null);
				ApplyLicenseFile(defaultLicensePath);
			}
			// Skipped when the shell's IdeType is Unit.
			if (ServiceManager.Shell.IdeType != IdeType.Unit)
			{
				LicenseUtils.yPM2ZyNcsl(product);
			}
		}

		/// <summary>
		/// Activates the license with the specified key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public async Task<InstallResult> ActivateWithKeyAsync(IProductInfo product, string key, CancellationToken activationCancel, bool canActivateWithConfig)
		{
			// Runs the synchronous activation on a thread-pool task. The token reaches the
			// registrar but is not passed to StartNew, so a task that has not started yet is not
			// cancelled by it.
			return await Task.Factory.StartNew(() => ActivateWithKey(product, key, activationCancel, canActivateWithConfig));
		}

		/// <summary>
		/// Registers the product with the configured license number.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public async Task<InstallResult> ActivateFromConfigAsync(IProductInfo product, CancellationToken activationCancel)
		{
			return await Task.Factory.StartNew(() => ActivateFromConfig(product, activationCancel));
		}

		/// <summary>
		/// Ensures that products has a valid license.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CheckAndActivate(IProductInfo product)
		{
			// Nothing happens unless LicenseStore.s7387aFujc returns true for the product.
			if (!LicenseStore.s7387aFujc(product))
			{
				return;
			}
			// With a license number and a Valid status, LicenseStore.QJM8P7EkCC is called.
			// Otherwise the stored key is tried, and when the result's epxN45sWVU is false, that
			// same key is written back through Lua8njVRco.
			if (!string.IsNullOrEmpty(LicenseManager.LicenseNumber) && GetLicenseStatus(product) == LisenseStatus.Valid)
			{
				LicenseStore.QJM8P7EkCC(product);
			}
			else if (!ActivateWithKey(product, LicenseStore.WY98Qlq7Op(product), CancellationToken.None, canActivateWithConfig: false).epxN45sWVU())
			{
				LicenseStore.Lua8njVRco(LicenseStore.WY98Qlq7Op(product), product);
			}
		}

		/// <summary>
		/// Deletes cached license.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DeleteLicenseFile(IProductInfo product)
		{
			// Only IOException is caught and logged; other exceptions, such as
			// UnauthorizedAccessException, reach the caller.
			try
			{
				string licensePath = LicenseUtils.kyc63mpGSn(product);
				if (File.Exists(licensePath))
				{
					File.Delete(licensePath);
				}
			}
			catch (IOException ex)
			{
				ErrorLogger.AqYqR9N2NG(ex.Message);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnsureWatchers(IProductInfo product)
		{
			// Created at most once, and only after the directory from LicenseUtils.sNh2zGCeIF
			// exists, so a later refresh can still create it.
			if (licenseFileWatcher == null && Directory.Exists(LicenseUtils.sNh2zGCeIF(product)))
			{
				licenseFileWatcher = new LicenseFileWatcher(product);
				licenseFileWatcher.Changed += OnLicenseFileChanged;
			}
			if (activationKeyListener == null)
			{
				activationKeyListener = new ActivationKeyListener(product);
				activationKeyListener.ActivationKeyReceived += OnActivationKeyReceived;
			}
			// Called on every refresh; the listener itself avoids subscribing twice to the same
			// aggregator.
			activationKeyListener.SubscribeToEvents();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private LisenseStatus GetLicenseStatus(IProductInfo product)
		{
			LicenseVerifier verifier = new LicenseVerifier();
			LisenseStatus result = LisenseStatus.Valid;
			try
			{
				// An InstallException from the verifier is treated as Valid, so a failed check
				// triggers none of the status actions.
				return verifier.rbLWYav0pk(LicenseService, product, LicenseManager.LicenseNumber, LicenseManager.Wl024UerkU());
			}
			catch (InstallException)
			{
				return result;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private InstallResult ActivateFromConfig(IProductInfo product, CancellationToken activationCancel)
		{
			// Watcher events are turned off during registration and back on in finally, even if
			// registration throws.
			if (licenseFileWatcher != null)
			{
				licenseFileWatcher.Enabled = false;
			}
			try
			{
				ProductRegistrar registrar = new ProductRegistrar();
				InstallResult result = registrar.RegisterProduct(LicenseService, product, LicenseManager.LicenseNumber, LicenseManager.Wl024UerkU(), activationCancel);
				// ResetLicense runs whatever the registration result is.
				ResetLicense(product);
				return result;
			}
			finally
			{
				if (licenseFileWatcher != null)
				{
					licenseFileWatcher.Enabled = true;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private InstallResult ActivateWithKey(IProductInfo product, string key, CancellationToken activationCancel, bool canActivateWithConfig)
		{
			if (licenseFileWatcher != null)
			{
				licenseFileWatcher.Enabled = false;
			}
			try
			{
				ProductRegistrar registrar = new ProductRegistrar();
				InstallResult result = registrar.InstallProduct(LicenseService, product, key, activationCancel, canActivateWithConfig);
				// Only when epxN45sWVU is true: the pending reset is cleared, the key is stored,
				// TrialNotifications is told and the license is reloaded.
				if (result.epxN45sWVU())
				{
					licenseReset = false;
					LicenseStore.Lua8njVRco(key, product);
					TrialNotifications.lhoq22P18W().uWDfssvhf6();
					ReloadLicense(product);
				}
				return result;
			}
			finally
			{
				if (licenseFileWatcher != null)
				{
					licenseFileWatcher.Enabled = true;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RenameLicenseFile(string licensePath)
		{
			// Every exception is swallowed, so a failed move leaves the file where it was and
			// reports nothing.
			try
			{
				string directoryName = Path.GetDirectoryName(licensePath);
				// The new name is the old file name plus the text from
				// StringLookup.fPVm1GqLBX(4514), with the original extension kept. Any file
				// already at that path is deleted first so File.Move does not fail.
				string fileName = Path.GetFileNameWithoutExtension(licensePath) + StringLookup.fPVm1GqLBX(4514);
				string newPath = Path.Combine(directoryName, fileName + Path.GetExtension(licensePath));
				if (File.Exists(newPath))
				{
					File.Delete(newPath);
				}
				File.Move(licensePath, newPath);
			}
			catch (Exception)
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ApplyLicenseFile(string licensePath)
		{
			// Returns false without applying anything when the path equals the last applied one.
			// Otherwise it returns true after applying, whether or not the license turns out
			// valid.
			if (loadedLicensePath == licensePath)
			{
				return false;
			}
			loadedLicensePath = licensePath;
			LicenseManager.ApplyLicenseKey(licensePath);
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetLicense(IProductInfo product)
		{
			// Steps run in this order: delete the file, clear the store, flag the reset, call
			// feV2ABY4gP, then reload. The reload sees licenseReset as true and applies the
			// default path.
			DeleteLicenseFile(product);
			LicenseStore.QJM8P7EkCC(product);
			licenseReset = true;
			LicenseUtils.feV2ABY4gP();
			ReloadLicense(product);
			if (ValidateOnStart)
			{
				LicenseUtils.ValidateLicense(product, true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnActivationKeyReceived(object sender, ActivationKeyEventArgs args)
		{
			// Clearing the flag before reloading lets RefreshLicenseState apply the product file
			// again.
			licenseReset = false;
			LicenseStore.Lua8njVRco(args.ActivationKey, args.Product);
			ReloadLicense(args.Product);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReloadLicense(IProductInfo product)
		{
			// An empty path defeats ApplyLicenseFile's same-path check, so the next refresh
			// applies the file again.
			loadedLicensePath = string.Empty;
			RefreshLicenseState(product);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnLicenseFileChanged(object sender, LicenseFileChangedEventArgs args)
		{
			// Waits one second, then reloads on the thread pool. The status check follows only if
			// the file existed when the event fired and the license is valid after the reload.
			Task.Delay(1000).ContinueWith(delegate
			{
				licenseReset = false;
				ReloadLicense(args.Product);
				if (args.ShouldRefresh && LicenseManager.IsLicensed())
				{
					CheckStatusInBackground(args.Product);
				}
			});
		}

		private class LicenseFileChangedEventArgs : EventArgs
		{
			private IProductInfo product;

			private bool shouldRefresh;

			public IProductInfo Product
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return product;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				private set
				{
					product = value;
				}
			}

			public bool ShouldRefresh
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return shouldRefresh;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				private set
				{
					shouldRefresh = value;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public LicenseFileChangedEventArgs(IProductInfo product, bool shouldRefresh)
			{
				Product = product;
				ShouldRefresh = shouldRefresh;
			}
		}

		private class LicenseFileWatcher
		{
			private IProductInfo product;

			private string licenseFilePath;

			private FileSystemWatcher watcher;

			public event EventHandler<LicenseFileChangedEventArgs> Changed;

			public bool Enabled
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return watcher.EnableRaisingEvents;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					watcher.EnableRaisingEvents = value;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public LicenseFileWatcher(IProductInfo product)
			{
				this.product = product;
				licenseFilePath = LicenseUtils.kyc63mpGSn(product);
				// Watches the license file's directory with the filter from
				// StringLookup.fPVm1GqLBX(10516). Only deletes, creates and renames are handled,
				// so edits to the file's content raise nothing.
				watcher = new FileSystemWatcher(Path.GetDirectoryName(licenseFilePath), StringLookup.fPVm1GqLBX(10516));
				watcher.Deleted += OnFileChanged;
				watcher.Created += OnFileChanged;
				watcher.Renamed += OnRenamed;
				Enabled = true;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void RaiseChanged()
			{
				// ShouldRefresh is whether the license file exists at the moment the event is
				// raised.
				Changed?.Invoke(this, new LicenseFileChangedEventArgs(product, File.Exists(licenseFilePath)));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void OnRenamed(object sender, RenamedEventArgs args)
			{
				// A rename counts when either the old or the new full path is the license file, so
				// moving it away and moving it into place both raise Changed.
				if (licenseFilePath == args.OldFullPath || licenseFilePath == args.FullPath)
				{
					RaiseChanged();
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void OnFileChanged(object sender, FileSystemEventArgs args)
			{
				// Full paths are compared as exact strings, so a path that differs only in case or
				// form does not match.
				if (licenseFilePath == args.FullPath)
				{
					RaiseChanged();
				}
			}
		}

		private class ActivationKeyEventArgs : EventArgs
		{
			private IProductInfo product;

			private string activationKey;

			public IProductInfo Product
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return product;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				private set
				{
					product = value;
				}
			}

			public string ActivationKey
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return activationKey;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				private set
				{
					activationKey = value;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ActivationKeyEventArgs(IProductInfo product, string activationKey)
			{
				Product = product;
				ActivationKey = activationKey;
			}
		}

		private class ActivationKeyListener
		{
			private IProductInfo product;

			private int subscribedEventsHash;

			public event EventHandler<ActivationKeyEventArgs> ActivationKeyReceived;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ActivationKeyListener(IProductInfo product)
			{
				this.product = product;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void SubscribeToEvents()
			{
				// Subscribes again only when ServiceManager.Events has a different hash code than
				// last time, for example a new aggregator instance. The stored hash starts at 0.
				if (ServiceManager.Events != null && subscribedEventsHash != ServiceManager.Events.GetHashCode())
				{
					subscribedEventsHash = ServiceManager.Events.GetHashCode();
					((IEventAggregator)ServiceManager.Events).GetEvent<ProductActivatedMessage>().Subscribe(OnProductActivated, true);
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void OnProductActivated(string activationKey)
			{
				// The key from the ProductActivatedMessage is paired with the product this
				// listener was created for.
				if (ActivationKeyReceived != null)
				{
					ActivationKeyReceived(this, new ActivationKeyEventArgs(product, activationKey));
				}
			}
		}
	}
}
