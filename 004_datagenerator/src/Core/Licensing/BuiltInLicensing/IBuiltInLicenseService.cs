/*
 * Declares the internal contracts that make up built-in licensing. A license factory turns a key
 * into a license object and a handler that applies it. A product store keeps each product's
 * enabled flag, key and state. Status is read synchronously through the query or asynchronously
 * through the checker. Activation options and product hardware entries each carry an error code
 * (an activation state or a view mode) and a message. Several enums and integer constants give the
 * fixed codes these contracts exchange.
 */
using System;

#pragma warning disable 1591
namespace ProductStates
{
    /// <summary>
    /// Every member takes the product as its first argument. It gets or sets one piece of that
    /// product's data: enabled flag, key, state or settings.
    /// </summary>
    internal interface IProductStore
    {
        bool IsEnabled(global::Devart.Shell.IProductInfo product);
        void SetEnabled(global::Devart.Shell.IProductInfo product, bool enabled);
        ei.ProductSettings GetSettings(global::Devart.Shell.IProductInfo product);
        bool IsLicensed(global::Devart.Shell.IProductInfo product);
        string GetKey(global::Devart.Shell.IProductInfo product);
        void SetKey(global::Devart.Shell.IProductInfo product, string key);
        d.ProductState GetState(global::Devart.Shell.IProductInfo product);
        void SetState(global::Devart.Shell.IProductInfo product, d.ProductState state);
        void Refresh(global::Devart.Shell.IProductInfo product);
        void ResetState(global::Devart.Shell.IProductInfo product);
    }
}
namespace Factories
{
    /// <summary>
    /// CreateLicense returns an ILicenseInfo2, and CreateHandler takes one. The handler's Apply
    /// takes the same interface type, so a created license can be passed straight through.
    /// </summary>
    internal interface ILicenseFactory
    {
        global::Licensing.ILicenseInfo2 CreateLicense(cv.FactoryContext context, string key);
        global::Handlers.ILicenseHandler CreateHandler(global::Licensing.ILicenseInfo2 license);
    }
}
namespace Checking
{
    internal interface ILicenseChecker
    {
        /// <summary>
        /// Takes the same arguments as IStatusQuery.GetLicenseStatus but returns a task.
        /// StatusChanged lets listeners react to status changes without polling.
        /// </summary>
        System.Threading.Tasks.Task<global::Devart.LicensingService.LisenseStatus> GetLicenseStatusAsync(aj.LicenseContext context, global::Devart.Shell.IProductInfo product, string licenseKey, string edition);
        void Reset();
        event System.EventHandler<aw.StatusChangedArgs> StatusChanged;
    }
}
namespace ServiceProxy
{
    /// <summary>
    /// Each of the three operations takes one request object. Only Deactivate returns nothing.
    /// </summary>
    internal interface IActivationService
    {
        dt.ActivationResponse Activate(global::Devart.LicensingService.ActivationRequest request);
        void Deactivate(global::Devart.LicensingService.LicenseDeactivationRequest request);
        global::Devart.LicensingService.LisenseStatus CheckLicense(global::Devart.LicensingService.LicenseStatusRequest request);
    }
}
namespace Queries
{
    internal interface IStatusQuery
    {
        global::Devart.LicensingService.LisenseStatus GetLicenseStatus(aj.LicenseContext context, global::Devart.Shell.IProductInfo product, string licenseKey, string edition);
    }
}
namespace Dialogs
{
    /// <summary>
    /// Extends IDisposable, so whoever creates the dialog should dispose it once ShowDialog
    /// returns.
    /// </summary>
    internal interface IModalDialog : System.IDisposable
    {
        System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner);
    }
}
namespace Licensing.Keys
{
    internal interface IProductKeyProvider
    {
        /// <summary>
        /// Each returned element has its own Product, HardwareId, ErrorCode and ErrorMessage, so
        /// results for several products can succeed or fail separately.
        /// </summary>
        global::Hardware.IProductHardware[] GetProductKeys(aj.LicenseContext context, global::Devart.Shell.IProductInfo product, string activationKey, string hardwareId, System.Threading.CancellationToken cancellationToken);
    }
}
namespace Notifications
{
    internal interface IActivationNotifier
    {
        event System.EventHandler<y.ActivatedArgs> Activated;

        global::Options.IActivationOptions GetActivationOptions(aj.LicenseContext context, global::Devart.Shell.IProductInfo product, string activationKey, string hardwareId, System.Threading.CancellationToken cancellationToken, bool silent);

        /// <summary>
        /// A shorter overload with no context, cancellation token or silent flag.
        /// </summary>
        global::Options.IActivationOptions GetActivationOptions(global::Devart.Shell.IProductInfo product, string activationKey, string hardwareId);
    }
}
namespace Timers
{
    internal interface ITrialTimer
    {
        bool CanStart();
        bool CanStop();
        bool CanRestart();
        void Start();
        void Stop();
        /// <summary>
        /// The force argument defaults to false when omitted.
        /// </summary>
        void Restart(bool force = false);
    }
}
namespace Monitoring
{
    /// <summary>
    /// Enabled can be switched at run time. LicenseChanged raises the change notifications.
    /// </summary>
    internal interface ILicenseMonitor : System.IDisposable
    {
        bool Enabled { get; set; }
        event System.EventHandler<ah.LicenseChangedArgs> LicenseChanged;
    }
}
namespace Startup2
{
    internal interface ILicenseInitializer
    {
        void Initialize(aj.LicenseContext context);

        string GetLicenseKey();

        string GetHardwareId();
    }
}
namespace Licensing
{
    /// <summary>
    /// The level and the remaining days are both plain integers from methods. GetPluginData returns
    /// a dictionary with object keys and values.
    /// </summary>
    internal interface ILicenseInfo2
    {

        string FileName { get; }

        int GetLicenseLevel();

        bool IsActivated();

        bool Licensed { get; }

        int GetDaysLeft();

        string Edition { get; }

        string HardwareID { get; }

        k.LicenseKind Type { get; }

        global::Devart.Shell.ILicenseOwner Owner { get; }

        System.Collections.Generic.IDictionary<object, object> GetPluginData();
    }
}
namespace Common
{
    /// <summary>
    /// None is 0, so an unassigned LicenseType reads as None. The other members follow as 1 to 5,
    /// from WrongLicenseType to HardwareChanged.
    /// </summary>
    internal enum LicenseType
    {
        None = 0,
        WrongLicenseType,
        InvalidLicenseKey,
        CultureChanged,
        SubscriptionExpired,
        HardwareChanged
    }
}
namespace Theming
{
    internal interface IThemeView
    {
        cn.IStartPageContent View { get; }

        void SkinChanged();
    }
}
namespace Hardware
{
    internal interface IProductHardware
    {
        global::Devart.Shell.IProductInfo Product { get; }

        string HardwareId { get; }

        global::Views.ViewMode ErrorCode { get; }

        string ErrorMessage { get; }
    }
}
namespace Activation
{
    /// <summary>
    /// ActivationSuccess is set equal to None, so both names mean 0 and a zero code cannot tell
    /// them apart. CannotFindServer then starts at 1, and ExpiredLicenseNumber ends at 9.
    /// </summary>
    internal enum ActivationState
    {
        None = 0,
        ActivationSuccess = None,
        CannotFindServer,
        AccessDenied,
        Unknown,
        NoActiveSeats,
        InvalidLicenseNumber,
        InvalidActivationKey,
        InvalidVersion,
        NoMasterKey,
        ExpiredLicenseNumber
    }
}
namespace Views
{
    /// <summary>
    /// Used as the type of IProductHardware.ErrorCode. Its values run from 0 (None) to 4
    /// (FailDeactivation).
    /// </summary>
    internal enum ViewMode
    {
        None = 0,
        UserNotDeactivated,
        AccessDenied,
        CantConnectDeactivationServer,
        FailDeactivation
    }
}
namespace Constants
{
    /// <summary>
    /// These are plain int constants, not an enum, so they compare directly with integer codes. The
    /// values are not contiguous: 0, 3, 40 and 41.
    /// </summary>
    internal static class StatusCodes
    {
        public const int None = 0;
        public const int Limited = 3;
        public const int ExpiredWarning = 40;
        public const int Expired = 41;
    }
}
namespace LicenseStorage
{
    /// <summary>
    /// The values 0, 1 and 2 are set explicitly, so each member keeps its number even if the
    /// declarations are reordered.
    /// </summary>
    internal enum KeySource
    {
        [System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        Inbuilt = 0,
        [System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        ExternalAssembly = 1,
        [System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        LocalDisk = 2
    }
}
namespace Options
{
    /// <summary>
    /// ErrorCode 0 reads as both None and ActivationSuccess.
    /// </summary>
    internal interface IActivationOptions
    {
        bool CanActivateManually { get; }

        global::Activation.ActivationState ErrorCode { get; }

        string ErrorMessage { get; }
    }
}
namespace Imaging2
{
    internal interface IImageProvider
    {
        global::Devart.Shell.Common.ViewModelBase CreateViewModel(System.String name);
        /// <summary>
        /// The large flag picks between two sizes of image for the same key.
        /// </summary>
        System.Windows.FrameworkElement GetImage(z.ImageKey key, bool large);
        System.String GetTooltip(z.ImageKey key);
        System.String GetLabel(z.ImageKey key);
    }
}
namespace Resources
{
    internal interface IResourceLocator
    {
        global::Connections.ConnectionInfo LocateResource(string name);
    }
}
namespace Handlers
{
    internal interface ILicenseHandler
    {
        void Apply(global::Licensing.ILicenseInfo2 license);

    }
}
#pragma warning restore 1591
