/*
 * Keeps process-wide license state in static fields over one LicenseStore created by the static
 * constructor, and answers trial, edition, hardware and owner questions by reading that store.
 * Edition and the required edition are set by callers and only compared here; IsLicensed combines
 * the store's license flag with those comparisons.
 */
namespace Licensing {
    using Devart.Shell;
    using NlcoDKWyUXXrdOPHmvQ;
    using VLDOWDs3Ut7epErYh0;
    using WJ23BDw8Csce3ZYY1i;

    internal static class LicenseManager {
        private static ILicenseOwner licenseOwner;
        private static LicenseStore store = null;
        private static string edition;
        private static string requiredEdition;

        static LicenseManager() {
            store = new LicenseStore();
        }    

        /// <summary>
        /// True only while the store reports a trial and GetDaysRemaining is 500 or less; once the
        /// count exceeds 500, IsTrialExpired is true instead and this returns false.
        /// </summary>
        public static bool IsTrialActive() {
            bool isTrialMode = false;

            if(!IsTrialExpired()) {
                isTrialMode = store.IsTrial();
            }
            return isTrialMode;
        }

        public static string GetHardwareId() {
            return store.GetHardwareId();
        }

        public static string LicenseNumber {
            get {
                if(!store.GetLicenseProperties().ContainsKey(StringLookup.GetString(8824))) {
                    return string.Empty;
                }
                return store.GetLicenseProperties()[StringLookup.GetString(8824)].ToString();
            }
        }

        public static string Edition {
            get { return edition; }
            set { edition = value; }
        }

        public static string GetRequiredEdition() {
            return requiredEdition;
        }

        public static void SetRequiredEdition(string value) {
            requiredEdition = value;
        }

        public static bool IsLicensed() {
            if (!store.HasLicense()) {
                return false;
            }
            // A trial is always either active or expired, so this branch is taken exactly when
            // store.IsTrial() is true; trial licenses skip the hardware check but must match both
            // editions.
            if (IsTrialActive() || IsTrialExpired()) {
                return MatchesRequiredEdition() && MatchesEdition();
            }
            return MatchesEdition() && MatchesHardwareId();
        }

        public static int GetDaysRemaining() {
            return store.GetDaysRemaining();
        }

        public static bool IsTrialOnly() {
            return store.IsTrial() && !store.HasLicense();
        }

        public static int GetTrialCounter() {
            return store.GetTrialCounter();
        }

        public static bool IsTrialExpired() {
            return store.IsTrial() && GetDaysRemaining() > 500;
        }

        public static ILicenseOwner GetLicenseOwner() {
            if (!IsLicensed() || IsTrialActive() || IsTrialExpired()) {
                return null;
            }
            if (licenseOwner == null) {
                licenseOwner = LicenseOwnerFactory.Create(store);
            }
            return licenseOwner;
        }

        internal static void ApplyLicenseKey(string licenseKey) {
            store.ApplyLicenseKey(licenseKey);
            // Clearing the cache after the store changes keeps GetLicenseOwner from returning an
            // owner built from the previous key.
            licenseOwner = null;
        }

        private static bool MatchesHardwareId() {
            return GetHardwareId() == store.License_HardwareID;
        }

        private static bool MatchesRequiredEdition() {
            bool result = true;
            // An absent property counts as a match, so licenses without it pass whatever required
            // edition is set.
            if (store.GetLicenseProperties().ContainsKey(StringLookup.GetString(8842))) {
                result = string.Compare(store.GetLicenseProperties()[StringLookup.GetString(8842)].ToString(), GetRequiredEdition(), System.StringComparison.InvariantCultureIgnoreCase) == 0;
            }
            return result;
        }

        private static bool MatchesEdition() {
            // Unlike MatchesRequiredEdition, an absent property fails here; a null Edition also
            // fails against any non-null property value.
            bool result = false;
            if (store.GetLicenseProperties().ContainsKey(StringLookup.GetString(3074))) {
                result = string.Compare(store.GetLicenseProperties()[StringLookup.GetString(3074)].ToString(), Edition, System.StringComparison.InvariantCultureIgnoreCase) == 0;
            }
            return result;
        }
    }
}
