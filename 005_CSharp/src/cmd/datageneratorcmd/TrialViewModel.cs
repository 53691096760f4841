/*
 * Builds the data for a trial-status dialog from license counters and product info, for a host
 * window to bind to. The constructor does all the work: it reads the trial counter, the
 * remaining-day figure and the trial-only flag from LicenseManager once, then fixes the day
 * counts, colour, visibility flags and expiry text, so later counter changes are not reflected.
 * The activate command opens the license dialog and, on OK, closes the host form with OK, so
 * SetHostWindow must first be given a Form. ClearFormText is a separate static helper that empties
 * a form's caption when an option is set.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Input;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Controls;
using Devart.SytaTor.Trial;
using Licensing;
using NlcoDKWyUXXrdOPHmvQ;
using WindowHosting;

namespace R5sGdrW48Lu1MiLvIhr
{
    internal class TrialViewModel : ViewModelBase
    {
        /// <summary>
        /// Kept so that activation can pass it to the license dialog.
        /// </summary>
        private IProductInfo productInfo;
        private ICommand openUrlCommand;
        private ICommand activateCommand;
        public ICommand GetOpenUrlCommand()
        {
            return openUrlCommand;
        }
        private void SetOpenUrlCommand(ICommand e)
        {
            openUrlCommand = e;
        }
        public ICommand GetActivateCommand()
        {
            return activateCommand;
        }
        private void SetActivateCommand(ICommand e)
        {
            activateCommand = e;
        }
        private string expiryMessage;
        public string GetExpiryMessage()
        {
            return expiryMessage;
        }
        private void SetExpiryMessage(string e)
        {
            expiryMessage = e;
        }
        private string daysLeft;
        /// <summary>
        /// Holds a display string, while DaysTotal and DaysCurrent keep the raw counts that the
        /// constructor derives it from.
        /// </summary>
        public string DaysLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return daysLeft;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                daysLeft = value;
            }
        }
        private int daysTotal;
        public int DaysTotal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return daysTotal;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                daysTotal = value;
            }
        }
        private int daysCurrent;
        public int DaysCurrent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return daysCurrent;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                daysCurrent = value;
            }
        }
        private bool daysVisible;
        public bool DaysVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return daysVisible;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                daysVisible = value;
            }
        }
        private bool trialExpiredVisible;
        public bool TrialExpiredVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return trialExpiredVisible;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                trialExpiredVisible = value;
            }
        }
        private Image productImage;
        public Image GetProductImage()
        {
            return productImage;
        }
        private void SetProductImage(Image e)
        {
            productImage = e;
        }
        private Color daysColor;
        public Color DaysColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return daysColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                daysColor = value;
            }
        }
        private IHostWindow hostWindow;
        public IHostWindow GetHostWindow()
        {
            return hostWindow;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetHostWindow(IHostWindow e)
        {
            hostWindow = e;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TrialViewModel(IProductInfo e)
        {
            productInfo = e;
            SetProductImage(e.GetImage(ProductImage.ProductLogo32));
            SetOpenUrlCommand(new OpenUrlCommand(e.GetString(ProductInfoString.ProductPurchaseUrl), StringLookup.fPVm1GqLBX(10380)));
            SetActivateCommand(new RelayCommand(OnActivate));
            int i = LicenseManager.GetTrialCounter();
            int t = LicenseManager.GetDaysRemaining();
            bool b = !LicenseManager.IsTrialOnly();
            // The date shown is today minus the trial counter in days, so a counter of 10 gives
            // the date ten days ago.
            SetExpiryMessage(LicenseUtils.ddW2sbmmtX(StringLookup.fPVm1GqLBX(10404)) + StringLookup.fPVm1GqLBX(162) + DateTime.Now.AddDays(-1 * i).ToShortDateString());
            DaysTotal = t;
            // A counter of 10 gives 9 here, one less than the counter itself.
            DaysCurrent = i - 1;
            // The two flags are always opposite: trial-only licenses show the expired panel, and
            // all others show the day count.
            TrialExpiredVisible = !b;
            DaysVisible = b;
            // In the trial-only case DaysLeft and DaysColor keep their defaults, null and an empty
            // Color.
            if(b)
            {
                // Counts today as a day left: with t of 30 and a counter of 10 this gives "21".
                DaysLeft = (t - i + 1).ToString();
                DaysColor = GetDaysColor(t, i);
            }
        }
        /// <summary>
        /// Picks the hyperlink colour once total minus counter falls to a third of the total or
        /// less, using integer division. With a total of 30, a counter of 20 gives 10 &lt;= 10, so
        /// hyperlink, and a counter of 10 gives 20 &gt; 10, so the other colour. A total of 10
        /// gives a threshold of 3.
        /// </summary>
        private Color GetDaysColor(int e, int o)
        {
            if (e - o <= e / 3)
            {
                return ServiceManager.VisualStyle.GetColor(SkinColors.Hyperlink);
            }
            return ServiceManager.VisualStyle.GetColor(SkinColors.NotApplicable);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnActivate()
        {
            Activate();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Activate()
        {
            // Setting DialogResult on a modally shown form closes it with that result. A host that
            // is not a Form makes the cast throw InvalidCastException, and a null host throws
            // NullReferenceException.
            if (LicenseUtils.M1w2XoFJ14(productInfo) == DialogResult.OK)
            {
                ((Form)GetHostWindow()).DialogResult = DialogResult.OK;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearFormText(Form e)
        {
            IOptionGroup o = ServiceManager.Options.GetOptionGroup(StringLookup.fPVm1GqLBX(10444));
            // Short-circuit order matters here: the value is read only after the group exists and
            // reports the option as supported.
            if (o != null && o.IsOptionSupported(StringLookup.fPVm1GqLBX(810)) && o.GetValue<bool>(StringLookup.fPVm1GqLBX(810)))
            {
                e.Text = string.Empty;
            }
        }
    }
}
namespace TrialModel
{
    internal enum TrialUnit
    {
        Trial_Days,
        Runtime_Minutes
    }
}
