/*
 * Holds the state of one license in plain fields: selected types, status, expiry, counters and
 * limits, feature flags, server, key, hardware id and a SortedList of extra information. Nearly
 * every member is a getter/setter pair without validation, so the values are only as consistent as
 * the callers make them. GetCurrentLicenseType is the one accessor with logic: after a server
 * check it can report activeType instead of currentType. ReadStoredLicenseKey and SaveLicenseKey
 * go to LicenseStorage under a lock on LicenseStorage.ayv. They load the stored state with the
 * same sequence of calls and convert key text between its stored and in-memory forms with opposite
 * string replacements.
 */
using System;
using System.Collections;
using System.Threading;
using ao;
using aw;
using lwSM0DeH8raZ1wddoA;
using UoOVSGVTBZxZ969tsJ;

namespace Licensing2
{
    internal class LicenseInfo
    {
        private int licenseCount;
        private DateTime expirationDate;
        private bool isExpired;
        private bool isTrial;
        private int expirationDays;
        private int expirationWarningDays;
        private int executions;
        private int executionLimit;
        private bool isSubscription;
        private bool isLocked;
        private int runtime;
        private bool isTimeLimited;
        private int globalTime;
        private int globalTimeLimit;
        private int instances;
        private bool isMultiInstance;
        private bool isOffline;
        private bool isHardwareBound;
        private bool floatingLicense;
        private string licenseServer;
        private string licenseKey;
        private bool isLicenseLocked;
        private bool isAutoRenew;
        private bool isTrialExtended;
        private bool isUpgradable;
        private bool isEvaluation;
        private bool isDemo;
        private bool isReadOnly;
        private string hardwareId;
        /// <summary>
        /// A SortedList keeps its entries ordered by key; it starts empty and can be swapped out,
        /// or set to null, through LicenseInformation.
        /// </summary>
        private SortedList licenseInformation;
        /// <summary>
        /// currentType, requestedType and pendingType are separate slots; only currentType feeds
        /// GetCurrentLicenseType, while the other two are just stored and returned.
        /// </summary>
        private LicenseType currentType;
        private LicenseType requestedType;
        private LicenseType pendingType;
        private LicenseStatus licenseStatus;
        private bool isNetworked;

        /// <summary>
        /// Internal and assigned outside this class; together with activeType it decides what
        /// GetCurrentLicenseType returns.
        /// </summary>
        internal bool isServerChecked;
        internal LicenseType activeType;

        /// <summary>
        /// ExpirationDate starts at the local time of construction until someone sets it.
        /// hardwareId is read from LicenseStorage.hb.bez once, here, and never refreshed.
        /// licenseServer and licenseKey both start from the same StringLookup.axc entry.
        /// </summary>
        internal LicenseInfo()
        {
            expirationDate = DateTime.Now;
            hardwareId = LicenseStorage.hb.bez;
            licenseInformation = new SortedList();
            licenseServer = StringLookup.axc(648);
            licenseKey = StringLookup.axc(648);
        }

        /// <summary>
        /// The method pair and the FloatingLicense property share one field, so either can be used
        /// interchangeably.
        /// </summary>
        public bool GetFloatingLicense()
        {
            return FloatingLicense;
        }

        public void SetFloatingLicense(bool value)
        {
            FloatingLicense = value;
        }

        public string GetLicenseKey()
        {
            return licenseKey;
        }

        public void SetLicenseKey(string value)
        {
            licenseKey = value;
        }

        /// <summary>
        /// Example: if isServerChecked is true and activeType is Schedule, Schedule is returned
        /// even when currentType differs; any other activeType, or isServerChecked false, returns
        /// currentType.
        /// </summary>
        public LicenseType GetCurrentLicenseType()
        {
            if (isServerChecked && (activeType == LicenseType.Service || activeType == LicenseType.Schedule || activeType == LicenseType.TaskView || activeType == LicenseType.MultipleFiles))
            {
                return activeType;
            }
            return currentType;
        }

        /// <summary>
        /// Sets only currentType, so while the server-check condition above holds, the getter keeps
        /// returning activeType instead.
        /// </summary>
        public void SetCurrentLicenseType(LicenseType value)
        {
            currentType = value;
        }

        public LicenseType GetRequestedType()
        {
            return requestedType;
        }

        public void SetRequestedType(LicenseType value)
        {
            requestedType = value;
        }

        public LicenseType GetPendingType()
        {
            return pendingType;
        }

        public void SetPendingType(LicenseType value)
        {
            pendingType = value;
        }

        public LicenseStatus GetLicenseStatus()
        {
            return licenseStatus;
        }

        public void SetLicenseStatus(LicenseStatus value)
        {
            licenseStatus = value;
        }

        public bool GetIsNetworked()
        {
            return isNetworked;
        }

        public void SetIsNetworked(bool value)
        {
            isNetworked = value;
        }

        public bool FloatingLicense
        {
            get
            {
                return floatingLicense;
            }
            set
            {
                floatingLicense = value;
            }
        }

        public string LicenseServer
        {
            get
            {
                return licenseServer;
            }
            set
            {
                licenseServer = value;
            }
        }

        public DateTime ExpirationDate
        {
            get
            {
                return expirationDate;
            }
            set
            {
                expirationDate = value;
            }
        }

        /// <summary>
        /// A stored flag that is not computed from ExpirationDate, so the two can disagree.
        /// </summary>
        public bool GetIsExpired()
        {
            return isExpired;
        }

        public void SetIsExpired(bool value)
        {
            isExpired = value;
        }

        public bool GetIsTrial()
        {
            return isTrial;
        }

        public void SetIsTrial(bool value)
        {
            isTrial = value;
        }

        public int ExpirationDays
        {
            get
            {
                return expirationDays;
            }
            set
            {
                expirationDays = value;
            }
        }

        public int GetExpirationWarningDays()
        {
            return expirationWarningDays;
        }

        public void SetExpirationWarningDays(int value)
        {
            expirationWarningDays = value;
        }

        public int Executions
        {
            get
            {
                return executions;
            }
            set
            {
                executions = value;
            }
        }

        public int GetExecutionLimit()
        {
            return executionLimit;
        }

        public void SetExecutionLimit(int value)
        {
            executionLimit = value;
        }

        public bool GetIsSubscription()
        {
            return isSubscription;
        }

        public void SetIsSubscription(bool value)
        {
            isSubscription = value;
        }

        public bool GetIsLocked()
        {
            return isLocked;
        }

        public void SetIsLocked(bool value)
        {
            isLocked = value;
        }

        public int Runtime
        {
            get
            {
                return runtime;
            }
            set
            {
                runtime = value;
            }
        }

        public bool GetIsTimeLimited()
        {
            return isTimeLimited;
        }

        public void SetIsTimeLimited(bool value)
        {
            isTimeLimited = value;
        }

        public int GlobalTime
        {
            get
            {
                return globalTime;
            }
            set
            {
                globalTime = value;
            }
        }

        public int GetGlobalTimeLimit()
        {
            return globalTimeLimit;
        }

        public void SetGlobalTimeLimit(int value)
        {
            globalTimeLimit = value;
        }

        public int Instances
        {
            get
            {
                return instances;
            }
            set
            {
                instances = value;
            }
        }

        public bool GetIsMultiInstance()
        {
            return isMultiInstance;
        }

        public void SetIsMultiInstance(bool value)
        {
            isMultiInstance = value;
        }

        public bool GetIsOffline()
        {
            return isOffline;
        }

        public void SetIsOffline(bool value)
        {
            isOffline = value;
        }

        /// <summary>
        /// Any exception, including one from the storage calls, is swallowed and yields an empty
        /// string, so callers cannot tell a failure from an empty stored key.
        /// </summary>
        public string ReadStoredLicenseKey()
        {
            try
            {
                object obj;
                // Taking the lock on LicenseStorage.ayv keeps this read from interleaving with
                // SaveLicenseKey, which locks the same object, inside this process.
                Monitor.Enter(obj = LicenseStorage.ayv);
                try
                {
                    // Loads the stored state through bda, bcb, bcd and bcf in this order;
                    // SaveLicenseKey repeats the exact sequence before changing it.
                    LicenseStorage.bda(true);
                    LicenseStorage.StoredLicenseState state = null;
                    LicenseStorage.bcb(ref state, null, true);
                    LicenseStorage.bcd(ref state, GetType(), null);
                    LicenseStorage.bcf(ref state, null, true);
                    // If nothing was loaded, a new default StoredLicenseState is used, so the
                    // result comes from its default bgi.
                    if (state == null)
                    {
                        state = new LicenseStorage.StoredLicenseState();
                    }
                    // Replaces axc(8870) with axc(3876), the reverse of the replacement
                    // SaveLicenseKey applies before storing.
                    return state.bgi.Replace(StringLookup.axc(8870), StringLookup.axc(3876));
                }
                finally
                {
                    Monitor.Exit(obj);
                }
            }
            catch
            {
            }
            return "";
        }

        public void SaveLicenseKey(string value)
        {
            // Nothing is saved unless StringLookup.axb(256) returns true; otherwise the call
            // returns without effect or error.
            if (StringLookup.axb(256))
            {
                try
                {
                    object obj;
                    Monitor.Enter(obj = LicenseStorage.ayv);
                    try
                    {
                        LicenseStorage.bda(true);
                        LicenseStorage.StoredLicenseState state = null;
                        LicenseStorage.bcb(ref state, null, true);
                        LicenseStorage.bcd(ref state, GetType(), null);
                        LicenseStorage.bcf(ref state, null, true);
                        if (state == null)
                        {
                            state = new LicenseStorage.StoredLicenseState();
                        }
                        // Only bgi changes and the rest of the loaded state is written back as
                        // read; a null value throws here and the outer catch swallows it, so
                        // nothing is stored.
                        state.bgi = value.Replace(StringLookup.axc(3876), StringLookup.axc(8870));
                        // The write happens while the lock is still held, so a concurrent
                        // ReadStoredLicenseKey sees either the old or the new state.
                        LicenseStorage.bch(ref state, GetType(), true, null);
                    }
                    finally
                    {
                        Monitor.Exit(obj);
                    }
                }
                catch
                {
                }
            }
        }

        public bool GetIsHardwareBound()
        {
            return isHardwareBound;
        }

        public void SetIsHardwareBound(bool value)
        {
            isHardwareBound = value;
        }

        /// <summary>
        /// Setting this replaces the value captured from LicenseStorage at construction.
        /// </summary>
        public string HardwareID
        {
            get
            {
                return hardwareId;
            }
            set
            {
                hardwareId = value;
            }
        }

        public SortedList LicenseInformation
        {
            get
            {
                return licenseInformation;
            }
            set
            {
                licenseInformation = value;
            }
        }

        public bool GetIsLicenseLocked()
        {
            return isLicenseLocked;
        }

        public void SetIsLicenseLocked(bool value)
        {
            isLicenseLocked = value;
        }

        public bool GetIsAutoRenew()
        {
            return isAutoRenew;
        }

        public void SetIsAutoRenew(bool value)
        {
            isAutoRenew = value;
        }

        public bool GetIsTrialExtended()
        {
            return isTrialExtended;
        }

        public void SetIsTrialExtended(bool value)
        {
            isTrialExtended = value;
        }

        public bool GetIsUpgradable()
        {
            return isUpgradable;
        }

        public void SetIsUpgradable(bool value)
        {
            isUpgradable = value;
        }

        public bool GetIsEvaluation()
        {
            return isEvaluation;
        }

        public void SetIsEvaluation(bool value)
        {
            isEvaluation = value;
        }

        public bool GetIsDemo()
        {
            return isDemo;
        }

        public void SetIsDemo(bool value)
        {
            isDemo = value;
        }

        public bool GetIsReadOnly()
        {
            return isReadOnly;
        }

        public void SetIsReadOnly(bool value)
        {
            isReadOnly = value;
        }

        /// <summary>
        /// Plain stored count with no range check; negative or zero values are accepted as given.
        /// </summary>
        public int GetLicenseCount()
        {
            return licenseCount;
        }

        public void SetLicenseCount(int value)
        {
            licenseCount = value;
        }
    }
}
