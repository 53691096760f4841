/*
 * Shows notices about subscription expiry and trial end, each at most once per ProductState. A
 * single shared instance is filled by Start with the product and its stored state. Each Show
 * method checks and sets its own flag on that state, and a PropertyChanged handler writes the
 * state back to the store when either subscription flag changes. The two subscription notices
 * appear after a random delay. The trial notice appears at once, and its buttons can open the
 * store or publish an activation request.
 */
namespace TrialNotices
{
	using System;
	using System.ComponentModel;
	using System.Threading.Tasks;
	using Devart.Shell;
	using Devart.Shell.Common.Utils;

	internal class TrialNotifier
	{
		private static TrialNotifier instance;

		private d.ProductState state;

		private Devart.Shell.IProductInfo product;

		private ProductStates.IProductStore store;

		private readonly Random random;

		private const string RenewCommand = "renew";

		private const string BuyCommand = "buy";

		private const string ActivateCommand = "activate";

		protected TrialNotifier()
		{
			this.random = new Random();
		}

		/// <summary>
		/// Created lazily on first call; ProductLicense.InitializeServices calls Start on it.
		/// </summary>
		public static TrialNotifier Instance()
		{
			if (TrialNotifier.instance == null)
			{
				TrialNotifier.instance = new TrialNotifier();
			}
			return TrialNotifier.instance;
		}

		public void Start(Devart.Shell.IProductInfo product, ProductStates.IProductStore store)
		{
			// Only the first Start takes effect. The Show methods and ResetState need it to have
			// run, since they read product, state and store.
			if (this.product != null)
			{
				return;
			}
			this.product = product;
			this.store = store;
			// When the store has nothing for this product, a fresh state with all flags unset is
			// used.
			this.state = (store.GetState(product) ?? new d.ProductState());
			this.state.PropertyChanged += this.OnStatePropertyChanged;
		}

		public void ResetState()
		{
			this.state = new d.ProductState();
			this.store.SetState(this.product, this.state);
		}

		public void ShowSubscriptionExpiringNotice()
		{
			if (this.state.SubscriptionExpiredInTwoWeeksShowed)
			{
				return;
			}
			NotificationInfo info = new NotificationInfo
			{
				Caption = this.product.GetString(ProductInfoString.ProductName),
				Text = LicenseHelpers.LicenseHelper.GetResourceString("NotificationSubscriptionExpires"),
				Image = this.product.GetImage(ProductImage.Small),
				AutoHideDelay = 20000,
				ItemClick = delegate (string command)
				{
					if (command == RenewCommand)
					{
						MiscUtils.OpenLinkNewWindow(this.product.GetString(ProductInfoString.ProductStoreUrl), "TrialExpires");
					}
				}
			};
			this.ShowDelayed(info);
			// The flag is set right after the delayed show is scheduled, so a second call before
			// the notice appears still does nothing.
			this.state.SubscriptionExpiredInTwoWeeksShowed = true;
		}

		public void ShowSubscriptionExpiredNotice()
		{
			if (this.state.SubscriptionExpiredShowed)
			{
				return;
			}
			NotificationInfo info = new NotificationInfo
			{
				Caption = this.product.GetString(ProductInfoString.ProductName),
				Text = LicenseHelpers.LicenseHelper.GetResourceString("NotificationSubscriptionExpired"),
				Image = this.product.GetImage(ProductImage.Small),
				AutoHideDelay = 20000,
				ItemClick = delegate (string command)
				{
					if (command == RenewCommand)
					{
						MiscUtils.OpenLinkNewWindow(this.product.GetString(ProductInfoString.ProductStoreUrl), "TrialExpires");
					}
				}
			};
			this.ShowDelayed(info);
			this.state.SubscriptionExpiredShowed = true;
		}

		public void ShowTrialExpiresNotice(int daysLeft)
		{
			if (this.state.TrialExpiresShowed)
			{
				return;
			}
			// Unlike the two subscription flags, this change is not saved by
			// OnStatePropertyChanged.
			this.state.TrialExpiresShowed = true;
			NotificationInfo info = new NotificationInfo
			{
				Caption = this.product.GetString(ProductInfoString.ProductName),
				Text = Devart.SytaTor.Trial.ProductLicense.ExpressAllowed ? string.Format(LicenseHelpers.LicenseHelper.GetResourceString("NotificationLicenseExpiresInExpressAllowed"), daysLeft) : string.Format(LicenseHelpers.LicenseHelper.GetResourceString("NotificationLicenseExpiresIn"), daysLeft),
				Image = this.product.GetImage(ProductImage.Small),
				AutoHideDelay = 20000,
				ItemClick = delegate (string command)
				{
					// "buy" opens the store link. "activate" publishes an ActivationStateEvent,
					// which ProductLicense.OnActivationRequested turns into the activation dialog.
					// Any other command is ignored.
					if (command != BuyCommand)
					{
						if (command != ActivateCommand)
						{
							return;
						}
						Activation.Broadcasting.ActivationStateEvent activationEvent = dl.EventAggregator.GetInstance().GetEvent<Activation.Broadcasting.ActivationStateEvent>();
						Activation.Model.ActivationState request = new Activation.Model.ActivationState();
						request.SetProduct(this.product);
						activationEvent.Publish(request);
					}
					else
					{
						MiscUtils.OpenLinkNewWindow(this.product.GetString(ProductInfoString.ProductStoreUrl), "TrialExpires");
					}
				}
			};
			// If no notification service is available, nothing is shown, but the flag above stays
			// set.
			AppServices.ServiceHub.Notifications?.ShowNotivication(info);
		}

		private void ShowDelayed(NotificationInfo info)
		{
			// A delay of 10000 to 29999 milliseconds, since the upper bound of Random.Next is
			// exclusive.
			int interval = this.random.Next(10000, 30000);
			Task.Delay(interval).ContinueWith(delegate (Task t)
			{
				AppServices.ServiceHub.Notifications?.ShowNotivication(info);
			});
		}

		private void OnStatePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "SubscriptionExpiredInTwoWeeksShowed" || e.PropertyName == "SubscriptionExpiredShowed")
			{
				this.store.SetState(this.product, this.state);
			}
		}
	}
}
