/*
 * A disposable source of LicenseChanged events whose Enabled flag can be read and changed while
 * the program runs.
 */
using System;
using an;

namespace LicenseNotifications {
    internal interface ILicenseNotifier : IDisposable {
        bool Enabled {
            get;
            set;
        }
        event EventHandler<LicenseChangedArgs> LicenseChanged;
    }
}
