/*
 * Exposes license state as static properties that read from LicenseService, and runs license
 * validation for a product. ValidateLicense blocks re-entry and initializes a storage component
 * under the roaming application data folder. It then calls ValidateLicenseInternal, which
 * registers the product, loads license parameters, requires a license file beside the assembly,
 * and then shows evaluation status, terminates through the activator when unlicensed, or shows the
 * edition state once. The activator, activation form, product info holder and last published
 * license info are created lazily and cached in static fields, so the first product passed in
 * fixes them for the process. ShowLicenseDialog builds owner and subscription info with monogram
 * images and publishes it as an event, on the UI thread when needed.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using App.Trial;
using Devart.Shell;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using ErrorReporting;
using aHjRKfrQhwVsGdbT4oA;
using c3vvQyekJnZDf7GERN5;
using cFVJWgrhB9dIDJFI06d;
using fLRFK3eRGVl2nNxgR64;
using gGZHgEeXkJOUomWUgBw;
using gJEgWjeNRvA2VrtFhPb;
using gocqCIevHfdUNC8wB6n;
using H04PcArMyPOoeh4Qw9l;
using HCafROrCaKhJvLqEZsf;
using J1IHQdrGubgclXAR284;
using ogPAksep82HK5YnJOju;
using rCchjTeADW4qJUcfOlf;
using s2auF5rpNOZci2dRcfy;
using tJM4AeeV6UU9k9UXPtF;

namespace Devart.SytaTor.Trial
{
	public static class LicenseUtils
	{
		public static bool CanActivate
		{
			get
			{
				return LicenseService.IsEvaluationEnabled();
			}
		}

		public static bool CanDeactivate
		{
			get
			{
				// True only outside evaluation and only when LicenseService reports no edition
				// change.
				return !LicenseService.IsEvaluationEnabled() && !LicenseService.IsEditionChanged();
			}
		}

		public static int EvaluationCurrent
		{
			get
			{
				return LicenseService.GetEvaluationCurrent();
			}
		}

		public static int EvaluationDaysLeft
		{
			get
			{
				return LicenseUtils.CalculateDaysLeft();
			}
		}

		public static int EvaluationDays
		{
			get
			{
				return LicenseService.GetEvaluationDays();
			}
		}

		public static bool EvaluationEnabled
		{
			get
			{
				return LicenseService.IsEvaluationEnabled();
			}
		}

		public static bool EvaluationExpired
		{
			get
			{
				return LicenseService.GetEvaluationExpired();
			}
		}

		public static bool Licensed
		{
			get
			{
				return LicenseService.IsLicensed();
			}
		}

		public static ILicenseOwner Owner
		{
			get
			{
				return LicenseService.GetLicenseOwner();
			}
		}

		public static string HardwareId
		{
			get
			{
				return LicenseService.GetHardwareId();
			}
		}

		public static bool TerminateProcess { get; set; } = true;

		/// <summary>
		/// Read only when the cached activation form is first built, so later changes do not reach
		/// that form.
		/// </summary>
		public static bool ShowEvaluationForm { get; set; } = true;

		/// <summary>
		/// The IDE type is checked on first access only; the chosen activator is then kept in the
		/// static field.
		/// </summary>
		private static LicenseActivator CurrentActivator
		{
			get
			{
				if (LicenseUtils.activator == null)
				{
					if (ServiceManager.Shell.IdeType == IdeType.VisualStudio)
					{
						LicenseUtils.activator = new TrialNotifier();
					}
					else
					{
						LicenseUtils.activator = new StandaloneActivator();
					}
				}
				return LicenseUtils.activator;
			}
		}

		public static void ValidateLicense(IProductInfo product, bool canShowEvaluationForm = true)
		{
			// A plain static flag with no locking; a nested call made while validation is running
			// returns without doing anything.
			bool inValidation = LicenseUtils.InValidation;
			if (!inValidation)
			{
				// Path.Combine over a one-element array returns that element, so the folder is
				// ApplicationData\Vendor\ShortName.
				ELsNmseDGMBrijPOnuA.Initialize(Path.Combine(new string[]
				{
					Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), product.GetString(ProductInfoString.Vendor), product.GetString(ProductInfoString.ShortName))
				}), product.GetString(ProductInfoString.Name));
				LicenseUtils.InValidation = true;
				try
				{
					LicenseUtils.ValidateLicenseInternal(product, canShowEvaluationForm);
				}
				finally
				{
					// Cleared in finally so that a thrown OperationCanceledException (missing
					// license file) does not block later validation.
					LicenseUtils.InValidation = false;
				}
			}
		}

		internal static void ShowLicenseManager()
		{
			// Only resets the activator's warning; no dialog is opened here.
			LicenseUtils.CurrentActivator.ResetWarning();
		}

		internal static DialogResult ShowActivationDialog(IProductInfo product)
		{
			// The activation and evaluation dialogs share the same cached ActivationForm and are
			// modal to the main window.
			return new ActivationDialog(new ActivationViewModel(product, LicenseUtils.GetActivationForm(product))).ShowDialog(ServiceManager.MainWindow);
		}

		internal static void ShowEvaluationDialog(IProductInfo product)
		{
			new EvaluationDialog(new EvaluationViewModel(product, LicenseUtils.GetActivationForm(product))).ShowDialog(ServiceManager.MainWindow);
		}

		internal static void ShowLicenseDialog(IProductInfo product)
		{
			LicenseUtils.LicenseInfoPublisher publisher = new LicenseUtils.LicenseInfoPublisher();
			publisher.eventsService = ServiceManager.GetService<IEventsService>();
			// Without an events service the method returns and publishes nothing.
			bool flag = publisher.eventsService == null;
			if (!flag)
			{
				string text = string.Empty;
				string text2 = string.Empty;
				string text3 = string.Empty;
				string text4 = string.Empty;
				bool subscriptionExpired = false;
				Image image = null;
				Image image2 = null;
				bool evaluationEnabled = LicenseService.IsEvaluationEnabled();
				// During evaluation, text holds the evaluation message and the other fields stay
				// empty, so the user string becomes that message plus a trailing space.
				if (evaluationEnabled)
				{
					text = LicenseUtils.GetEvaluationText();
				}
				else
				{
					bool flag2 = LicenseUtils.Owner != null;
					if (flag2)
					{
						text = LicenseUtils.Owner.FirstName;
						text2 = LicenseUtils.Owner.LastName;
						text3 = LicenseUtils.Owner.Email;
						// The date is formatted with the current culture's short date pattern.
						text4 = LicenseUtils.Owner.SubscriptionExpirationDate.ToShortDateString();
						subscriptionExpired = LicenseUtils.Owner.SubscriptionExpired;
					}
				}
				string text5 = text + " " + text2;
				string message = string.Empty;
				// An expired subscription takes priority; the expiring-on message needs a date, so
				// evaluation mode leaves the message empty.
				bool flag3 = subscriptionExpired;
				if (flag3)
				{
					message = LicenseUtils.GetResourceString("SubscriptionExpired");
				}
				else
				{
					bool flag4 = !string.IsNullOrEmpty(text4);
					if (flag4)
					{
						message = string.Format(CultureInfo.InvariantCulture, LicenseUtils.GetResourceString("SubscriptionExpiringOnMessageFormat"), new object[]
						{
							text4
						});
					}
				}
				// Reuses the cached args when user, email, message and expired flag all match,
				// which avoids redrawing the images; the licensed flag is not part of this
				// comparison.
				bool flag5 = LicenseUtils.objLicenseInfoEventArgs != null && string.Compare(LicenseUtils.objLicenseInfoEventArgs.User, text5, StringComparison.Ordinal) == 0 && string.Compare(LicenseUtils.objLicenseInfoEventArgs.Email, text3, StringComparison.Ordinal) == 0 && string.Compare(LicenseUtils.objLicenseInfoEventArgs.SubscriptionText, message, StringComparison.Ordinal) == 0 && LicenseUtils.objLicenseInfoEventArgs.SubscriptionExpired == subscriptionExpired;
				if (flag5)
				{
					publisher.args = LicenseUtils.objLicenseInfoEventArgs;
				}
				else
				{
					bool evaluationEnabled2 = LicenseService.IsEvaluationEnabled();
					if (evaluationEnabled2)
					{
						// Evaluation uses stock image 21 as the small image and leaves the large
						// image null.
						image2 = ServiceManager.Images.GetImage(21);
					}
					else
					{
						// Monograms are drawn at 48 and 16 pixels.
						image = LicenseUtils.GetDeveloperImage(text, text2, product, 48);
						image2 = LicenseUtils.GetDeveloperImage(text, text2, product, 16);
					}
					publisher.args = new LicenseInfoEventArgs(text5, text3, message, subscriptionExpired, LicenseService.IsLicensed(), image, image2);
					LicenseUtils.objLicenseInfoEventArgs = publisher.args;
				}
				// The publisher object captures the service and args so that PublishEvent can be
				// passed as an Action to the UI-thread invoker.
				bool flag6 = ServiceManager.SyncInvoke.InvokeRequired;
				if (flag6)
				{
					ServiceManager.SyncInvoke.Invoke(new Action(publisher.PublishEvent), null);
				}
				else
				{
					publisher.eventsService.GetEvent<LicenseInfoEvent>().Publish(publisher.args);
				}
			}
		}

		/// <summary>
		/// On failure the exception text is shown in a message box and an empty string is returned,
		/// so callers format an empty template.
		/// </summary>
		internal static string GetResourceString(string value)
		{
			string result;
			try
			{
				result = new StringResourceAttribute(LicenseUtils.typeSR, value).GetValue();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				result = string.Empty;
			}
			return result;
		}

		/// <summary>
		/// Takes the first letter of each word in the name, then the edition, major and minor
		/// version. Example: "Data Generator for MySQL", edition "Trial", version 2.1 gives
		/// "dgfm_trial_2_1.elc". Empty parts from repeated spaces are skipped by the length check.
		/// </summary>
		internal static string BuildProductCode(IProductInfo product)
		{
			string str = product.GetString(ProductInfoString.Name).ToLowerInvariant();
			string[] array = str.Split(new char[] { ' ' });
			StringBuilder stringBuilder = new StringBuilder(20);
			foreach (string text in array)
			{
				bool flag = text.Length > 0 && text != " ";
				if (flag)
				{
					stringBuilder.Append(text[0]);
				}
			}
			stringBuilder.Append("_").Append(product.GetString(ProductInfoString.EditionDisplayName).ToLower());
			stringBuilder.Append("_").Append(product.Version.Major);
			stringBuilder.Append("_").Append(product.Version.Minor);
			stringBuilder.Append(".elc");
			return stringBuilder.ToString();
		}

		internal static string GetProductDataFolder(IProductInfo product)
		{
			// The holder is cached, so the folder always comes from the first product seen.
			return LicenseUtils.GetProductInfoHolder(product).GetVendorStoragePath();
		}

		internal static string GetLicenseFileName(IProductInfo product)
		{
			// A null product selects the license file next to the executing assembly; otherwise
			// the file is the product code inside the vendor data folder.
			bool flag = product == null;
			string result;
			if (flag)
			{
				result = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), LicenseUtils.licenseFileName);
			}
			else
			{
				result = Path.Combine(LicenseUtils.GetProductDataFolder(product), LicenseUtils.BuildProductCode(product));
			}
			return result;
		}

		/// <summary>
		/// Tries first-then-last order, then the reverse, and takes the first result with exactly
		/// two letters, otherwise the longer one; a tie goes to the reversed order. Example: first
		/// "", last "Lee" gives "" and then "LE".
		/// </summary>
		internal static string GetMonogram(string firstName, string lastName)
		{
			string upper = firstName.ToUpper();
			string text = lastName.ToUpper();
			string initialsString = LicenseUtils.GetInitialsString(upper, text);
			bool flag = initialsString.Length == 2;
			string result;
			if (flag)
			{
				result = initialsString;
			}
			else
			{
				string initialsString2 = LicenseUtils.GetInitialsString(text, upper);
				bool flag2 = initialsString2.Length == 2;
				if (flag2)
				{
					result = initialsString2;
				}
				else
				{
					bool flag3 = initialsString.Length > initialsString2.Length;
					if (flag3)
					{
						result = initialsString;
					}
					else
					{
						result = initialsString2;
					}
				}
			}
			return result;
		}

		internal static string GetEvaluationText()
		{
			// Licensed users get the days-left message formatted with the shell culture; otherwise
			// the trial expiration text is returned.
			bool flag = LicenseService.IsLicensed();
			string result;
			if (flag)
			{
				result = string.Format(ServiceManager.CultureInfo, LicenseUtils.GetResourceString("RegisteredUserMessageFormat"), new object[]
				{
					LicenseUtils.CalculateDaysLeft()
				});
			}
			else
			{
				result = LicenseUtils.GetResourceString("TrialExpirationMessage");
			}
			return result;
		}

		internal static int CalculateDaysLeft()
		{
			// The +1 counts the current day as remaining. Example: 30 days with current 30 gives
			// 1, current 31 gives 0, and current 40 gives -9, which is clamped to 0.
			int num = LicenseService.GetEvaluationDays() - LicenseService.GetEvaluationCurrent() + 1;
			bool flag = num < 0;
			if (flag)
			{
				num = 0;
			}
			return num;
		}

		private static ProductInfoHolder GetProductInfoHolder(IProductInfo product)
		{
			bool flag = LicenseUtils.productInfoHolder == null;
			if (flag)
			{
				LicenseUtils.productInfoHolder = new ProductInfoHolder(product);
			}
			return LicenseUtils.productInfoHolder;
		}

		private static ActivationForm GetActivationForm(IProductInfo product)
		{
			// Built once, bound to the cached holder, and reused by every later call whatever
			// product is passed.
			bool flag = LicenseUtils.activationForm == null;
			if (flag)
			{
				LicenseUtils.activationForm = new ActivationForm();
				LicenseUtils.activationForm.Parameters = LicenseUtils.GetProductInfoHolder(product);
				LicenseUtils.activationForm.SetShowExceptionMessages(LicenseUtils.ShowEvaluationForm);
			}
			return LicenseUtils.activationForm;
		}

		/// <summary>
		/// Fills a square with the product color and centers a white monogram in it. The font
		/// starts at size/2.5 (19.2 for 48, 6.4 for 16) and shrinks by 0.5 until the measured text
		/// is strictly smaller than the square. The caller owns the returned bitmap.
		/// </summary>
		private static Image GetDeveloperImage(string firstName, string lastName, IProductInfo product, int imageSize)
		{
			Bitmap bitmap = new Bitmap(imageSize, imageSize);
			GraphicsCache graphicsCache = new GraphicsCache(Graphics.FromImage(bitmap));
			graphicsCache.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.Default;
			graphicsCache.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
			graphicsCache.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
			graphicsCache.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.Trimming = StringTrimming.None;
			stringFormat.FormatFlags = StringFormatFlags.NoWrap;
			string text = LicenseUtils.GetMonogram(firstName, lastName);
			SolidBrush solidBrush = new SolidBrush(ColorResolver.GetProductColor(product));
			graphicsCache.Graphics.FillRectangle(solidBrush, new RectangleF(0f, 0f, bitmap.Width, bitmap.Height));
			Font font = null;
			float fontSize = (float)imageSize / 2.5f;
			float num = 0.5f;
			for (;;)
			{
				font = new Font(VisualStyleConstants.FontUI.FontFamily, fontSize);
				SizeF sizeF = graphicsCache.Graphics.MeasureString(text, font, 100, stringFormat);
				bool flag = sizeF.Width < (float)imageSize && sizeF.Height < (float)imageSize;
				if (flag)
				{
					break;
				}
				fontSize -= num;
				font.Dispose();
			}
			Rectangle layoutRectangle = new Rectangle(0, 0, imageSize, imageSize);
			graphicsCache.Graphics.DrawString(text, font, Brushes.White, layoutRectangle, stringFormat);
			solidBrush.Dispose();
			graphicsCache.Dispose();
			font.Dispose();
			return bitmap;
		}

		private static void ValidateLicenseInternal(IProductInfo product, bool canShowEvaluationForm)
		{
			// Registration and the parameter store are set up before LicenseService reads product
			// info from the license key parameters.
			ErrorReportManager.GetInstance().RegisterErrorHandler(product);
			SessionManager.GetInstance().RegisterProduct(product);
			ActivationForm form = LicenseUtils.GetActivationForm(product);
			ParameterStore.GetInstance().SetParameters(form.Parameters);
			LicenseService.Edition = product.GetString(ProductInfoString.EditionDisplayName);
			LicenseService.SetProductFromLicenseParameters(form.Parameters.GetProductInfoFromLicKey());
			// With no license file beside the assembly, validation stops with an
			// OperationCanceledException that carries a resource message.
			bool flag = !File.Exists(LicenseUtils.GetLicenseFileName(null));
			if (flag)
			{
				throw new OperationCanceledException(LicenseUtils.GetResourceString("SearchFileNotFound"));
			}
			form.Initialize(product);
			// The static flag limits KeepLicenseFileUpdated to one call per process.
			bool flag2 = !LicenseUtils.installationUpdated;
			if (flag2)
			{
				LicenseUtils.installationUpdated = true;
				form.KeepLicenseFileUpdated(product);
			}
			bool evaluationEnabled = LicenseService.IsEvaluationEnabled();
			if (evaluationEnabled)
			{
				// The activator is the trial notifier inside Visual Studio and the standalone
				// activator elsewhere.
				LicenseUtils.CurrentActivator.ShowLicenseStatus(product, canShowEvaluationForm);
			}
			bool flag3 = !LicenseService.IsLicensed();
			if (flag3)
			{
				LicenseUtils.ErrorNotifier notifier = new LicenseUtils.ErrorNotifier();
				// Empty during evaluation; otherwise the literal text TrialExpiredMessage is
				// handed to Terminate.
				notifier.message = LicenseService.IsEvaluationEnabled() ? string.Empty : "TrialExpiredMessage";
				// Off the UI thread, Terminate runs through SyncInvoke by way of ErrorNotifier;
				// otherwise it is called directly.
				bool flag4 = ServiceManager.SyncInvoke != null && ServiceManager.SyncInvoke.InvokeRequired;
				if (flag4)
				{
					ServiceManager.SyncInvoke.Invoke(new Action(notifier.ShowMessage), null);
				}
				else
				{
					LicenseUtils.CurrentActivator.Terminate(notifier.message);
				}
			}
			else
			{
				// A licensed, non-evaluation session with an unchanged edition shows the edition
				// state only once per process.
				bool flag5 = !LicenseService.IsEditionChanged() && !LicenseService.IsEvaluationEnabled() && !LicenseUtils.editionStateShown;
				if (flag5)
				{
					LicenseUtils.editionStateShown = true;
					form.ShowEditionState(product);
				}
			}
		}

		/// <summary>
		/// Returns the first letter of firstName plus the first letter of lastName. With no
		/// lastName it uses the second word's first letter, or else firstName's second character.
		/// Example: ("MARY ANN", "") gives "MA", and ("A", "") gives "A".
		/// </summary>
		private static string GetInitialsString(string firstName, string lastName)
		{
			string text = string.Empty;
			bool flag = !string.IsNullOrEmpty(firstName);
			if (flag)
			{
				text += firstName[0].ToString();
				bool flag2 = !string.IsNullOrEmpty(lastName);
				if (flag2)
				{
					text += lastName[0].ToString();
				}
				else
				{
					string[] array = firstName.Split(new char[] { ' ' });
					bool flag3 = array.Length > 1;
					if (flag3)
					{
						text += array[1][0].ToString();
					}
					else
					{
						bool flag4 = firstName.Length > 1;
						if (flag4)
						{
							text += firstName[1].ToString();
						}
					}
				}
			}
			return text;
		}

		private static Type typeSR = typeof(SR);

		private static string licenseFileName = ResourceStringLookup.Dn2jV6t8SZ(24790);

		/// <summary>
		/// Set once the edition state has been shown, so it is not shown again.
		/// </summary>
		private static bool editionStateShown;

		private static bool installationUpdated;

		private static ActivationForm activationForm;

		private static LicenseActivator activator;

		/// <summary>
		/// Re-entry guard for ValidateLicense.
		/// </summary>
		private static bool InValidation;

		/// <summary>
		/// Last published license info, compared and reused by ShowLicenseDialog.
		/// </summary>
		private static LicenseInfoEventArgs objLicenseInfoEventArgs;

		private static ProductInfoHolder productInfoHolder;

		/// <summary>
		/// Holds the state captured for publishing so the work can be marshalled as a parameterless
		/// Action.
		/// </summary>
		private sealed class LicenseInfoPublisher
		{
			public IEventsService eventsService;

			public LicenseInfoEventArgs args;

			internal void PublishEvent()
			{
				this.eventsService.GetEvent<LicenseInfoEvent>().Publish(this.args);
			}
		}

		/// <summary>
		/// Carries the termination message so Terminate can run on the UI thread through
		/// SyncInvoke.
		/// </summary>
		private sealed class ErrorNotifier
		{
			public string message;

			internal void ShowMessage()
			{
				LicenseUtils.CurrentActivator.Terminate(this.message);
			}
		}
	}
}
