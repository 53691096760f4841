using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Devart.Common;
using Microsoft.Win32;

namespace Devart.Shell.Common.Utils
{
	public static class WinUtils
	{
		public enum AppStyleType
		{
			Light,
			Dark,
			HighContrast
		}

		private const string PersonalizeKey = @"Software\Microsoft\Windows\CurrentVersion\Themes\Personalize";
		private const string AppsUseLightThemeValue = "AppsUseLightTheme";

		private static readonly Lazy<bool> isWine = new Lazy<bool>(DetectWine);
		private static readonly Lazy<float> scaleFactor = new Lazy<float>(DetectScaleFactor);

		public static float ScaleFactor
		{
			get { return scaleFactor.Value; }
		}

		public static int Scale(this int value)
		{
			return (int)Math.Round(value * ScaleFactor);
		}

		public static void FixFPU()
		{
			UnsafeNativeMethods.FixFPU(false);
		}

		public static bool IsWine()
		{
			return isWine.Value;
		}

		public static bool IsWow64()
		{
			return Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess;
		}

		public static int GetHResultCode(int hResult)
		{
			return hResult & 0xFFFF;
		}

		public static Rectangle GetWindowRect(IntPtr hWnd)
		{
			var rect = new NativeMethods.RECT();
			if (!UnsafeNativeMethods.GetWindowRect(hWnd, ref rect))
				return Rectangle.Empty;
			return Rectangle.FromLTRB(rect.left, rect.top, rect.right, rect.bottom);
		}

		public static AppStyleType GetWinCurrentTheme()
		{
			if (SystemInformation.HighContrast)
				return AppStyleType.HighContrast;
			if (!UnsafeNativeMethods.IsWindows)
				return AppStyleType.Light;
			try
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PersonalizeKey))
				{
					object value = key != null ? key.GetValue(AppsUseLightThemeValue) : null;
					if (value is int && (int)value == 0)
						return AppStyleType.Dark;
				}
			}
			catch (System.Security.SecurityException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
			return AppStyleType.Light;
		}

		private static bool DetectWine()
		{
			if (!UnsafeNativeMethods.IsWindows)
				return false;
			try
			{
				IntPtr ntdll = GetModuleHandle("ntdll.dll");
				return ntdll != IntPtr.Zero && GetProcAddress(ntdll, "wine_get_version") != IntPtr.Zero;
			}
			catch (DllNotFoundException)
			{
				return false;
			}
			catch (EntryPointNotFoundException)
			{
				return false;
			}
		}

		private static float DetectScaleFactor()
		{
			try
			{
				using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
				{
					float dpi = graphics.DpiX;
					return dpi > 0 ? dpi / 96f : 1f;
				}
			}
			catch (Exception ex) when (ex is ArgumentException || ex is ExternalException || ex is NotSupportedException || ex is DllNotFoundException || ex is TypeInitializationException)
			{
				return 1f;
			}
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr GetModuleHandle(string moduleName);

		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, BestFitMapping = false)]
		private static extern IntPtr GetProcAddress(IntPtr module, string procName);
	}
}
