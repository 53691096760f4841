using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Devart.Shell.Common.Utils
{
	public static class MiscUtils
	{
		public static Type[] GetLoadableTypes(Assembly assembly)
		{
			try
			{
				return assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException ex)
			{
				return ex.Types.Where(t => t != null).ToArray();
			}
		}

		private const string AccessibilityCustomizationSetting = "AccessibilityCustomizationAllowed";
		private const string UtmContentParameter = "utm_content";

		private static readonly Lazy<bool> accessibilityCustomizationAllowed = new Lazy<bool>(ReadAccessibilityCustomizationAllowed);

		public static bool AccessibilityCustomizationAllowed
		{
			get { return accessibilityCustomizationAllowed.Value; }
		}

		public static string GetMonitorId(string deviceName)
		{
			if (string.IsNullOrEmpty(deviceName))
				return string.Empty;
			int end = deviceName.IndexOf('\0');
			if (end >= 0)
				deviceName = deviceName.Substring(0, end);
			var builder = new StringBuilder(deviceName.Length);
			foreach (char c in deviceName)
			{
				if (!char.IsControl(c))
					builder.Append(c);
			}
			return builder.ToString().Trim();
		}

		public static byte[] EncodeString(string value, byte[] key, byte[] vector)
		{
			if (value == null)
				return null;
			using (SymmetricAlgorithm algorithm = CreateStringCipher(key, vector))
			using (ICryptoTransform transform = algorithm.CreateEncryptor())
			{
				byte[] data = Encoding.Unicode.GetBytes(value);
				return transform.TransformFinalBlock(data, 0, data.Length);
			}
		}

		public static string DecodeString(byte[] value, byte[] key, byte[] vector)
		{
			if (value == null)
				return null;
			using (SymmetricAlgorithm algorithm = CreateStringCipher(key, vector))
			using (ICryptoTransform transform = algorithm.CreateDecryptor())
			{
				byte[] data = transform.TransformFinalBlock(value, 0, value.Length);
				return Encoding.Unicode.GetString(data);
			}
		}

		public static Bitmap GetBitmap(Assembly assembly, string name)
		{
			using (Stream stream = FindResourceStream(assembly, name))
			{
				if (stream == null)
					return null;
				using (var image = new Bitmap(stream))
					return new Bitmap(image);
			}
		}

		public static Icon GetIcon(Assembly assembly, string name)
		{
			using (Stream stream = FindResourceStream(assembly, name))
				return stream != null ? new Icon(stream) : null;
		}

		public static bool IsFileDocument(string moniker)
		{
			if (string.IsNullOrEmpty(moniker))
				return false;
			if (moniker.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
				return false;
			int scheme = moniker.IndexOf("://", StringComparison.Ordinal);
			if (scheme > 0 && !moniker.StartsWith(Uri.UriSchemeFile, StringComparison.OrdinalIgnoreCase))
				return false;
			return !string.IsNullOrEmpty(Path.GetExtension(moniker));
		}

		public static string MakePattern(string mask, bool matchWholeString)
		{
			if (mask == null)
				throw new ArgumentNullException("mask");
			string pattern = Regex.Escape(mask).Replace(@"\*", ".*").Replace(@"\?", ".");
			return matchWholeString ? "^" + pattern + "$" : pattern;
		}

		public static string GetRegexpPattern(string filter, bool useWildCards, bool wholeWords, bool matchWholeString)
		{
			if (filter == null)
				throw new ArgumentNullException("filter");
			string pattern = useWildCards ? MakePattern(filter, false) : Regex.Escape(filter);
			if (wholeWords)
				pattern = @"\b" + pattern + @"\b";
			if (matchWholeString)
				pattern = "^" + pattern + "$";
			return pattern;
		}

		public static void OpenLinkNewWindow(string url)
		{
			if (string.IsNullOrEmpty(url))
				return;
			using (Process.Start(new ProcessStartInfo(url) { UseShellExecute = true }))
			{
			}
		}

		public static void OpenLinkNewWindow(string url, string interactionSource)
		{
			if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(interactionSource) || url.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase))
			{
				OpenLinkNewWindow(url);
				return;
			}
			int fragmentIndex = url.IndexOf('#');
			string fragment = fragmentIndex >= 0 ? url.Substring(fragmentIndex) : string.Empty;
			string address = fragmentIndex >= 0 ? url.Substring(0, fragmentIndex) : url;
			string separator = address.IndexOf('?') >= 0 ? (address.EndsWith("?", StringComparison.Ordinal) || address.EndsWith("&", StringComparison.Ordinal) ? string.Empty : "&") : "?";
			OpenLinkNewWindow(address + separator + UtmContentParameter + "=" + Uri.EscapeDataString(interactionSource) + fragment);
		}

		public static void OpenLinkNewWindow(string url, UtmMarkerParameters utmParams)
		{
			OpenLinkNewWindow(url, utmParams?.SourceType);
		}

		public static TResult ReturnIfImplements<T, TResult>(object instance, Func<T, TResult> func, TResult defaultValue)
		{
			if (instance is T && func != null)
				return func((T)instance);
			return defaultValue;
		}

		public static bool ShowHelpFromF1Keyword(string keyword)
		{
			if (string.IsNullOrEmpty(keyword) || !ServiceManager.IsServiceRegistered<IHelpService>())
				return false;
			ServiceManager.Help.ShowHelpFromF1Keyword(keyword);
			return true;
		}

		public static void SubstituteControl(object newControl, ref Control oldControl, bool copyText)
		{
			var control = newControl as Control;
			if (control == null)
				throw new ArgumentException("The substitute must be a control.", "newControl");
			if (oldControl == null || ReferenceEquals(oldControl, control))
			{
				oldControl = control;
				return;
			}
			Control parent = oldControl.Parent;
			control.Bounds = oldControl.Bounds;
			control.Dock = oldControl.Dock;
			control.Anchor = oldControl.Anchor;
			control.Margin = oldControl.Margin;
			control.TabIndex = oldControl.TabIndex;
			control.TabStop = oldControl.TabStop;
			control.Visible = oldControl.Visible;
			control.Enabled = oldControl.Enabled;
			if (string.IsNullOrEmpty(control.Name))
				control.Name = oldControl.Name;
			if (copyText)
				control.Text = oldControl.Text;
			if (parent != null)
			{
				parent.SuspendLayout();
				try
				{
					int index = parent.Controls.GetChildIndex(oldControl);
					parent.Controls.Remove(oldControl);
					parent.Controls.Add(control);
					parent.Controls.SetChildIndex(control, index);
				}
				finally
				{
					parent.ResumeLayout();
				}
			}
			oldControl.Dispose();
			oldControl = control;
		}

		private static Stream FindResourceStream(Assembly assembly, string name)
		{
			if (assembly == null || string.IsNullOrEmpty(name))
				return null;
			Stream stream = assembly.GetManifestResourceStream(name);
			if (stream != null)
				return stream;
			string suffix = "." + name.Replace('\\', '.').Replace('/', '.');
			string resourceName = assembly.GetManifestResourceNames()
				.FirstOrDefault(n => n.EndsWith(suffix, StringComparison.OrdinalIgnoreCase) || string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
			return resourceName != null ? assembly.GetManifestResourceStream(resourceName) : null;
		}

		private static SymmetricAlgorithm CreateStringCipher(byte[] key, byte[] vector)
		{
			Aes algorithm = Aes.Create();
			using (SHA256 hash = SHA256.Create())
			{
				algorithm.Key = hash.ComputeHash(key ?? new byte[0]);
				byte[] iv = hash.ComputeHash(vector ?? new byte[0]);
				Array.Resize(ref iv, algorithm.BlockSize / 8);
				algorithm.IV = iv;
			}
			algorithm.Mode = CipherMode.CBC;
			algorithm.Padding = PaddingMode.PKCS7;
			return algorithm;
		}

		private static bool ReadAccessibilityCustomizationAllowed()
		{
			try
			{
				bool value;
				string setting = ConfigurationManager.AppSettings[AccessibilityCustomizationSetting];
				return setting != null && bool.TryParse(setting, out value) && value;
			}
			catch (ConfigurationErrorsException)
			{
				return false;
			}
		}
	}
}
