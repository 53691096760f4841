using System;
using System.Runtime.InteropServices;

namespace Devart.Common
{
	public static partial class UnsafeNativeMethods
	{
		private const int GWL_WNDPROC = -4;

		public delegate int WndProc(IntPtr hWnd, int message, IntPtr wParam, IntPtr lParam);

		public static IntPtr SetWndProc(IntPtr hWnd, WndProc wndProc)
		{
			IntPtr value = Marshal.GetFunctionPointerForDelegate(wndProc);
			return IntPtr.Size == 8 ? SetWindowLongPtr(hWnd, GWL_WNDPROC, value) : SetWindowLong32(hWnd, GWL_WNDPROC, value);
		}

		public static IntPtr SetWndProc(IntPtr hWnd, IntPtr wndProc)
		{
			return IntPtr.Size == 8 ? SetWindowLongPtr(hWnd, GWL_WNDPROC, wndProc) : SetWindowLong32(hWnd, GWL_WNDPROC, wndProc);
		}

		[DllImport("user32.dll", EntryPoint = "SetWindowLongPtr")]
		private static extern IntPtr SetWindowLongPtr(IntPtr hWnd, int index, IntPtr value);

		[DllImport("user32.dll", EntryPoint = "SetWindowLong")]
		private static extern IntPtr SetWindowLong32(IntPtr hWnd, int index, IntPtr value);

		[DllImport("user32.dll")]
		public static extern int CallWindowProc(IntPtr prevWndProc, IntPtr hWnd, int message, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern bool GetClientRect(IntPtr hWnd, ref NativeMethods.RECT rect);

		[DllImport("user32.dll")]
		public static extern int MapWindowPoints(HandleRef hWndFrom, HandleRef hWndTo, ref NativeMethods.RECT rect, int points);

		[DllImport("user32.dll")]
		public static extern IntPtr GetParent(IntPtr hWnd);
	}
}
