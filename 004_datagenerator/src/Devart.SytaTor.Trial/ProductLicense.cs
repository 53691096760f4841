/*
 * Holds the product's license state in static fields and drives validation, activation and the
 * trial timer. The static constructor sets defaults and subscribes to the activation and
 * product-info events. ValidateLicense then initializes services once, requires a license file,
 * runs the ActivationManager steps, publishes a LicenseInfoEvent, and starts or restarts the trial
 * timer. ActivationManager events set or clear the restart-pending flag and republish the license
 * info, and every UI-facing action goes through Invoke on the shell dispatcher. The accessors for
 * the created services return null until InitializeServices has run.
 */
namespace Devart.SytaTor.Trial
{
    using Devart.Shell;
    using DevExpress.Utils.DPI;
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;

    public static class ProductLicense
    {
        /// <summary>
        /// Set the first time the timer can start, so ActivationManager.arg runs at most once per
        /// process.
        /// </summary>
        private static bool evaluationStarted;

        /// <summary>
        /// Guards ValidateLicense against nested calls. A call made while one is running returns at
        /// once without doing anything.
        /// </summary>
        private static bool validating;

        private static bool initialized;

        private static Badges.BadgeRenderer badgeRenderer;

        private static string evaluationText;

        /// <summary>
        /// Non-null only while the dialog opened by OnProductInfoRequested is showing.
        /// OnLicenseUpdated waits on it when it is set.
        /// </summary>
        private static dq.ActivationModel activationModel;

        private static string edition;

        /// <summary>
        /// TerminateProcess and PublishAvatarInLicenseInfoEvent are handed to the trial timer when
        /// InitializeServices creates it, so later changes do not reach that timer.
        /// </summary>
        private static bool terminateProcess;

        private static bool publishAvatarInLicenseInfoEvent;

        private static ShowEvaluationFormMode showEvaluationFormMode;

        /// <summary>
        /// Passed to the activation manager only when the manager is created. TrialNotifier reads
        /// the property each time it builds a trial notice.
        /// </summary>
        private static bool expressAllowed;

        /// <summary>
        /// True between the activation manager's restart-required and restart-cancelled events.
        /// While set, the trial timer is not started and EvaluationText shows the restart message.
        /// </summary>
        private static bool restartPending;

        private static g.ActivationManager activationManager;

        private static aj.LicenseContext licenseContext;

        private static Timers.ITrialTimer trialTimer;

        private static ae.EvaluationTracker evaluationTracker;

        private static ProductStates.IProductStore productStore;

        /// <summary>
        /// Runs on first use of any member, so the event subscriptions exist before the first
        /// ValidateLicense. The evaluation form defaults to showing on every start.
        /// </summary>
        static ProductLicense()
        {
            evaluationText = string.Empty;
            TerminateProcess = true;
            PublishAvatarInLicenseInfoEvent = true;
            ShowEvaluationFormMode = ShowEvaluationFormMode.EveryStart;
            SetEvaluationTracker(new ae.EvaluationTracker());
            badgeRenderer = new Badges.BadgeRenderer();
            dl.EventAggregator.GetInstance().GetEvent<Activation.Broadcasting.ActivationStateEvent>().Subscribe(OnActivationRequested);
            dl.EventAggregator.GetInstance().GetEvent<Activation.Bus.ProductInfoEvent>().Subscribe(OnProductInfoRequested);
        }

        public static string Edition
        {
            get
            {
                return edition;
            }
            private set
            {
                edition = value;
            }
        }

        /// <summary>
        /// CanActivate and CanDeactivate both depend on whether a license owner exists, so for a
        /// given owner state exactly one of them is true.
        /// </summary>
        public static bool CanActivate
        {
            get
            {
                return LicenseManagement.LicenseManager2.LicenseOwner() == null;
            }
        }

        public static bool CanDeactivate
        {
            get
            {
                return LicenseManagement.LicenseManager2.LicenseOwner() != null;
            }
        }

        public static int EvaluationCurrent
        {
            get
            {
                return LicenseManagement.LicenseManager2.SeatCount();
            }
        }

        /// <summary>
        /// Derived value; see CalculateDaysLeft. EvaluationDays returns the raw DaysLeft.
        /// </summary>
        public static int EvaluationDaysLeft
        {
            get
            {
                return CalculateDaysLeft();
            }
        }

        public static int EvaluationDays
        {
            get
            {
                return LicenseManagement.LicenseManager2.DaysLeft();
            }
        }

        public static bool EvaluationEnabled
        {
            get
            {
                return LicenseManagement.LicenseManager2.NeedsActivation();
            }
        }

        public static bool EvaluationExpired
        {
            get
            {
                return LicenseManagement.LicenseManager2.IsLicenseInvalid();
            }
        }

        public static bool Licensed
        {
            get
            {
                return LicenseManagement.LicenseManager2.Licensed;
            }
        }

        public static ILicenseOwner Owner
        {
            get
            {
                return LicenseManagement.LicenseManager2.LicenseOwner();
            }
        }

        public static string HardwareId
        {
            get
            {
                return LicenseManagement.LicenseManager2.HardwareID;
            }
        }

        public static bool TerminateProcess
        {
            get
            {
                return terminateProcess;
            }
            set
            {
                terminateProcess = value;
            }
        }

        public static bool PublishAvatarInLicenseInfoEvent
        {
            get
            {
                return publishAvatarInLicenseInfoEvent;
            }
            set
            {
                publishAvatarInLicenseInfoEvent = value;
            }
        }

        /// <summary>
        /// Order of precedence: the restart message while a restart is pending. Otherwise, when
        /// activation is needed, a text set through the setter, then the standard trial message. In
        /// all other cases the result is empty. Setting null or empty restores the standard
        /// message.
        /// </summary>
        public static string EvaluationText
        {
            get
            {
                if (IsRestartPending())
                {
                    return LicenseHelpers.LicenseHelper.GetResourceString("ProductActivationRestart");
                }
                if (LicenseManagement.LicenseManager2.NeedsActivation())
                {
                    if (!string.IsNullOrEmpty(evaluationText))
                    {
                        return evaluationText;
                    }
                    return LicenseHelpers.LicenseHelper.GetTrialMessage(LicenseManagement.LicenseManager2.Licensed);
                }

                return string.Empty;
            }
            set
            {
                evaluationText = value;
            }
        }

        public static ShowEvaluationFormMode ShowEvaluationFormMode
        {
            get
            {
                return showEvaluationFormMode;
            }
            set
            {
                showEvaluationFormMode = value;
            }
        }

        public static bool ExpressAllowed
        {
            get
            {
                return expressAllowed;
            }
            set
            {
                expressAllowed = value;
            }
        }

        internal static bool IsRestartPending()
        {
            return restartPending;
        }

        private static void SetRestartPending(bool value)
        {
            restartPending = value;
        }

        internal static g.ActivationManager ActivationManager()
        {
            return activationManager;
        }

        private static void SetActivationManager(g.ActivationManager value)
        {
            activationManager = value;
        }

        internal static aj.LicenseContext LicenseContext()
        {
            return licenseContext;
        }

        internal static void SetLicenseContext(aj.LicenseContext value)
        {
            licenseContext = value;
        }

        private static Timers.ITrialTimer TrialTimer()
        {
            return trialTimer;
        }

        private static void SetTrialTimer(Timers.ITrialTimer value)
        {
            trialTimer = value;
        }

        private static ae.EvaluationTracker EvaluationTracker()
        {
            return evaluationTracker;
        }

        private static void SetEvaluationTracker(ae.EvaluationTracker value)
        {
            evaluationTracker = value;
        }

        private static ProductStates.IProductStore ProductStore()
        {
            return productStore;
        }

        private static void SetProductStore(ProductStates.IProductStore value)
        {
            productStore = value;
        }

        public static void ValidateLicense(Devart.Shell.IProductInfo product, bool canShowEvaluationForm = true)
        {
            if (validating)
            {
                return;
            }
            validating = true;
            try
            {
                // The flag is cleared in finally, so an OperationCanceledException thrown for a
                // missing license file does not block later validations.
                ValidateCore(product, canShowEvaluationForm);
            }
            finally
            {
                validating = false;
            }
        }

        /// <summary>
        /// ReleaseChecker and the other timer calls use the timer created by InitializeServices, so
        /// that method must have run first.
        /// </summary>
        internal static void ReleaseChecker()
        {
            TrialTimer().Stop();
        }

        /// <summary>
        /// Runs its body once per process, and the order matters. ServiceFactory.aky is called
        /// before any Resolve, and the store is needed by the context. The context is needed by the
        /// initializer, the activation manager's Parameters and the culture. The timer comes last
        /// because it is built from the activation manager.
        /// </summary>
        internal static void InitializeServices(Devart.Shell.IProductInfo product)
        {
            if (initialized)
            {
                return;
            }
            initialized = true;
            eo.ServiceFactory.aky(product);
            SetProductStore(new cb.LicenseStorage2());
            SetLicenseContext(new aj.LicenseContext(product, ProductStore()));
            eo.ServiceFactory.Resolve<Startup2.ILicenseInitializer>(new object[0]).Initialize(LicenseContext());
            CreateActivationManager(product, ProductStore());
            TrialNotices.TrialNotifier.Instance().Start(product, ProductStore());
            LicenseManagement.LicenseManager2.SetCulture(LicenseContext().amy());
            // Constructor arguments are passed by position, so their order here must match what
            // the resolved ITrialTimer expects.
            SetTrialTimer(eo.ServiceFactory.Resolve<Timers.ITrialTimer>(new object[]
            {
                ActivationManager(),
                product,
                ProductStore(),
                TerminateProcess,
                PublishAvatarInLicenseInfoEvent
            }));
        }

        private static void ValidateCore(Devart.Shell.IProductInfo product, bool canShowEvaluationForm)
        {
            InitializeServices(product);
            // Checked after InitializeServices, so even a failing call leaves the services
            // created. The exception stops the rest of validation.
            if (!File.Exists(LicenseFiles.LicenseFileNames.ExistingLicenseFile()))
            {
                throw new OperationCanceledException(LicenseHelpers.LicenseHelper.GetResourceString("ProductActivationLicenseFileNotFound"));
            }
            ActivationManager().aqy(product);
            PublishLicenseInfo(product);
            // arh runs on every validation while the timer can stop; arg runs only the first time
            // the timer can start.
            if (TrialTimer().CanStop())
            {
                ActivationManager().arh(product);
            }
            if (!evaluationStarted && TrialTimer().CanStart())
            {
                evaluationStarted = true;
                ActivationManager().arg(product);
            }
            // When false, the timer is not started here, but CheckUnlicensed below may still
            // restart it.
            if (canShowEvaluationForm)
            {
                StartTrialTimer();
            }
            CheckUnlicensed();
        }

        private static void CheckUnlicensed()
        {
            if (!LicenseManagement.LicenseManager2.Licensed)
            {
                // Only an unlicensed product reaches the timer, and the current restart-pending
                // flag is passed along.
                Invoke(delegate
                {
                    TrialTimer().Restart(IsRestartPending());
                });
            }
        }

        private static void CreateActivationManager(Devart.Shell.IProductInfo product, ProductStates.IProductStore store)
        {
            // Parameters reads LicenseContext(), so the context must already be set. The four
            // handlers below keep the static state in step with the manager.
            g.ActivationManager manager = new g.ActivationManager(store);
            manager.Parameters = LicenseContext();
            manager.ciq += new EventHandler(OnRestartRequired);
            manager.cis += new EventHandler(OnRestartCancelled);
            manager.cir += new EventHandler<bu.ActivationInfo>(OnActivationInfoChanged);
            manager.cit += new EventHandler(OnLicenseUpdated);
            manager.aqw(ExpressAllowed);
            SetActivationManager(manager);
        }

        private static void StartTrialTimer()
        {
            if (!IsRestartPending())
            {
                Invoke(delegate
                {
                    TrialTimer().Start();
                });
            }
        }

        /// <summary>
        /// DaysLeft minus SeatCount plus one, clamped at zero. DaysLeft 30 and SeatCount 5 give 26.
        /// DaysLeft 3 and SeatCount 10 give -6, which becomes 0. DaysLeft 0 or less gives 0 without
        /// reading SeatCount.
        /// </summary>
        private static int CalculateDaysLeft()
        {
            int daysLeft = 0;
            if (LicenseManagement.LicenseManager2.DaysLeft() > 0)
            {
                daysLeft = LicenseManagement.LicenseManager2.DaysLeft() - LicenseManagement.LicenseManager2.SeatCount() + 1;
            }
            if (daysLeft < 0)
            {
                daysLeft = 0;
            }
            return daysLeft;
        }

        private static void PublishLicenseInfo(Devart.Shell.IProductInfo product)
        {
            LicenseInfoState state = new LicenseInfoState();
            state.eventsService = AppServices.ServiceHub.EventsService();
            // Without an events service, nothing is published and no badge images are prepared.
            if (state.eventsService == null)
            {
                return;
            }
            state.firstName = string.Empty;
            state.lastName = string.Empty;
            string email = string.Empty;
            string expirationDate = string.Empty;
            bool subscriptionExpired = false;
            bool needsAttention = false;
            string storeUrl = null;
            // With an owner, the names, email and subscription date come from it, and attention is
            // needed only while a restart is pending. Without one, the evaluation text fills the
            // first-name slot, the last name stays empty, and the store URL is included.
            if (Owner != null)
            {
                state.firstName = Owner.FirstName;
                state.lastName = Owner.LastName;
                email = Owner.Email;
                expirationDate = Owner.SubscriptionExpirationDate.ToShortDateString();
                subscriptionExpired = Owner.SubscriptionExpired;
                needsAttention = IsRestartPending();
            }
            else
            {
                needsAttention = true;
                state.firstName = EvaluationText;
                storeUrl = product.GetString(Devart.Shell.ProductInfoString.ProductStoreUrl);
            }
            // Always joined with a space, e.g. "Jo" and "Doe" give "Jo Doe". With no owner, this
            // is the evaluation text followed by a space.
            string fullName = state.firstName + " " + state.lastName;
            string subscriptionText = string.Empty;
            // An expired subscription shows the expired text even when a date exists. Otherwise a
            // non-empty date is placed into the subscription text with invariant formatting.
            if (subscriptionExpired)
            {
                subscriptionText = LicenseHelpers.LicenseHelper.GetResourceString("ProductActivationSubscriptionExpired");
            }
            else if (!string.IsNullOrEmpty(expirationDate))
            {
                subscriptionText = string.Format(CultureInfo.InvariantCulture, LicenseHelpers.LicenseHelper.GetResourceString("ProductActivationSubscription"), new object[]
                {
                    expirationDate
                });
            }
            Lazy<Image> image = null;
            Lazy<Image> imageCircle = null;
            // Badges are offered only when the timer can restart. They are drawn lazily on first
            // access from the names captured in state; otherwise both images are null.
            if (TrialTimer().CanRestart())
            {
                image = new Lazy<Image>(new Func<Image>(state.RenderLargeBadge));
                imageCircle = new Lazy<Image>(new Func<Image>(state.RenderSmallBadge));
            }
            state.args = new LicenseInfoEventArgs(fullName, email, subscriptionText, subscriptionExpired, Licensed, image, imageCircle, needsAttention, storeUrl);
            // Publishing goes through the dispatcher; with no dispatcher, the event is not raised.
            Invoke(new Action(state.PublishInfo));
        }

        private static void OnRestartCancelled(object sender, EventArgs e)
        {
            SetRestartPending(false);
        }

        private static void OnRestartRequired(object sender, EventArgs e)
        {
            // Repeated restart-required events are ignored, so EvaluationTracker.anr runs once per
            // pending restart.
            if (IsRestartPending())
            {
                return;
            }
            SetRestartPending(true);
            EvaluationTracker().anr(LicenseManagement.LicenseManager2.LicenseEdition());
        }

        private static void OnActivationInfoChanged(object sender, bu.ActivationInfo info)
        {
            // Edition is filled from the first non-empty value and then kept; later activation
            // info does not replace it.
            if (string.IsNullOrEmpty(Edition))
            {
                Edition = info.apr();
            }
            PublishLicenseInfo(info.apn());
        }

        private async static void OnLicenseUpdated(object sender, EventArgs e)
        {
            // If the activation dialog is open, its model's bhn is awaited before the timer is
            // touched.
            if (activationModel != null)
            {
                await activationModel.bhn();
            }
            StartTrialTimer();
            // Only CheckUnlicensed is wrapped, and only OperationCanceledException is swallowed.
            // StartTrialTimer sits outside the try.
            try
            {
                CheckUnlicensed();
            }
            catch (OperationCanceledException) { }
        }

        private static void OnActivationRequested(Activation.Model.ActivationState state)
        {
            Invoke(delegate
            {
                // The command carries the product, the shared activation manager and the requested
                // key. The dialog result is written back into the request object.
                dx.ActivationCommand command = new dx.ActivationCommand(state.GetProduct(), ActivationManager())
                {
                    ActivationKey = state.ActivationKey
                };
                command.bep(state.GetIsConfirmed());
                using (Dialogs.IModalDialog dialog = eo.ServiceFactory.Resolve<Dialogs.IModalDialog>(new object[]
                {
                    command
                }))
                {
                    state.SetDialogResult(dialog.ShowDialog(AppServices.ServiceHub.MainWindow()));
                }
            });
        }

        private static void OnProductInfoRequested(Devart.Shell.IProductInfo product)
        {
            Invoke(delegate
            {
                // The model is kept in the static field only for the dialog's lifetime, which lets
                // OnLicenseUpdated wait on it.
                activationModel = new dq.ActivationModel(product, ActivationManager());
                using (dp.ActivationDialog dialog = new dp.ActivationDialog(activationModel))
                {
                    dialog.ShowDialog(AppServices.ServiceHub.MainWindow());
                }
                activationModel = null;
            });
        }

        private static void Invoke(Action action)
        {
            IDispatcher dispatcher = AppServices.ServiceHub.Dispatcher();
            if (dispatcher == null)
            {
                // With no dispatcher, the action is dropped silently: no timer start or restart,
                // and no published license info.
                return;
            }
            Devart.Shell.DispatcherExtensions.InvokeIfRequired(dispatcher, action, true);
        }

        /// <summary>
        /// Closure holder: the Lazy factories and the publish action read its fields when they run,
        /// not when it is built.
        /// </summary>
        private sealed class LicenseInfoState
        {
            public string firstName;

            public string lastName;

            public IEventsService eventsService;

            public LicenseInfoEventArgs args;

            internal Image RenderLargeBadge()
            {
                // The badge colour follows the current license edition (see EditionColors). Both
                // badges share the one BadgeRenderer cache.
                Color color = Editions.EditionColors.EditionColor(LicenseManagement.LicenseManager2.LicenseEdition());
                return badgeRenderer.RectangleBadge(firstName, lastName, color, CreateScaleHelper());
            }

            internal Image RenderSmallBadge()
            {
                Color color = Editions.EditionColors.EditionColor(LicenseManagement.LicenseManager2.LicenseEdition());
                return badgeRenderer.CircleBadge(firstName, lastName, color, CreateScaleHelper());
            }

            internal void PublishInfo()
            {
                eventsService.GetEvent<LicenseInfoEvent>().Publish(args);
            }

            private static ScaleHelper CreateScaleHelper()
            {
                // Uses the main window's DPI when it is a WinForms Control, otherwise the system
                // DPI.
                Control mainWindow = AppServices.ServiceHub.MainWindow() as Control;
                if (mainWindow != null)
                {
                    return ScaleHelper.CreateScaleHelperByDPI(mainWindow);
                }
                return ScaleHelper.CreateScaleHelperByDPI(DpiUtilities.Default.SystemDPI);
            }
        }
    }
}
