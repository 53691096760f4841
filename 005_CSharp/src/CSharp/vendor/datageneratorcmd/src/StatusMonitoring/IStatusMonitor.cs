/*
 * Fetches license status asynchronously for a product, hardware ID and activation key, raises
 * StatusChanged and can be disconnected.
 */
using System;
using System.Threading.Tasks;
using Devart.LicensingService;
using aw;
using l;
using Devart.Shell;

namespace StatusMonitoring {
    internal interface IStatusMonitor {
        Task<LisenseStatus> GetStatusAsync(LicenseContext info, IProductInfo product, string hardwareId, string activationKey);
        void Disconnect();
        event EventHandler<StatusChangedArgs> StatusChanged;
    }
}
