using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;

namespace Devart.Common
{
	public static partial class UnsafeNativeMethods
	{
		public const int WM_SETFOCUS = 0x0007;
		public const int WM_USER = 0x0400;
		public const int HC_ACTION = 0;
		public const int GA_PARENT = 1;
		public const int GW_OWNER = 4;

		private const int SW_HIDE = 0;
		private const int SW_SHOWNORMAL = 1;
		private const int SW_SHOWMINIMIZED = 2;
		private const int SW_SHOWMAXIMIZED = 3;
		private const int SW_MINIMIZE = 6;
		private const int SW_SHOWMINNOACTIVE = 7;
		private const int SW_FORCEMINIMIZE = 11;
		private const int MCW_EM = 0x0008001F;

		internal static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

		public delegate int Hook(int nCode, IntPtr wParam, IntPtr lParam);

		public sealed class SafeHookHandle : SafeHandleZeroOrMinusOneIsInvalid
		{
			public SafeHookHandle()
				: base(true)
			{
			}

			public int CallNextHook(int nCode, IntPtr wParam, IntPtr lParam)
			{
				if (IsInvalid || IsClosed || !IsWindows)
					return 0;
				return CallNextHookEx(this, nCode, wParam, lParam).ToInt32();
			}

			protected override bool ReleaseHandle()
			{
				return UnhookWindowsHookEx(handle);
			}
		}

		public static bool IsWindow(IntPtr hWnd)
		{
			if (IsWindows)
				return NativeIsWindow(hWnd);
			return hWnd != IntPtr.Zero && Control.FromHandle(hWnd) != null;
		}

		public static bool IsWindowVisible(IntPtr hWnd)
		{
			if (IsWindows)
				return NativeIsWindowVisible(hWnd);
			Control control = Control.FromHandle(hWnd);
			return control != null && control.Visible;
		}

		public static IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent)
		{
			if (IsWindows)
				return NativeSetParent(hWndChild, hWndNewParent);
			return IntPtr.Zero;
		}

		public static IntPtr GetAncestor(IntPtr hWnd, int flags)
		{
			if (IsWindows)
				return NativeGetAncestor(hWnd, flags);
			Control control = Control.FromHandle(hWnd);
			if (control == null || control.Parent == null)
				return IntPtr.Zero;
			return control.Parent.Handle;
		}

		public static IntPtr GetDesktopWindow()
		{
			if (IsWindows)
				return NativeGetDesktopWindow();
			return IntPtr.Zero;
		}

		public static IntPtr GetWindow(IntPtr hWnd, int command)
		{
			if (IsWindows)
				return NativeGetWindow(hWnd, command);
			if (command == GW_OWNER)
			{
				Form form = Control.FromHandle(hWnd) as Form;
				if (form != null && form.Owner != null)
					return form.Owner.Handle;
			}
			return IntPtr.Zero;
		}

		public static IntPtr GetForegroundWindow()
		{
			if (IsWindows)
				return NativeGetForegroundWindow();
			Form form = Form.ActiveForm;
			return form != null ? form.Handle : IntPtr.Zero;
		}

		public static bool ShowWindow(IntPtr hWnd, int command)
		{
			if (IsWindows)
				return NativeShowWindow(hWnd, command);
			Control control = Control.FromHandle(hWnd);
			if (control == null)
				return false;
			bool wasVisible = control.Visible;
			Form form = control as Form;
			switch (command)
			{
				case SW_HIDE:
					control.Visible = false;
					break;
				case SW_SHOWMINIMIZED:
				case SW_MINIMIZE:
				case SW_SHOWMINNOACTIVE:
				case SW_FORCEMINIMIZE:
					if (form != null)
						form.WindowState = FormWindowState.Minimized;
					break;
				case SW_SHOWMAXIMIZED:
					control.Visible = true;
					if (form != null)
						form.WindowState = FormWindowState.Maximized;
					break;
				default:
					control.Visible = true;
					if (form != null && form.WindowState == FormWindowState.Minimized)
						form.WindowState = FormWindowState.Normal;
					break;
			}
			return wasVisible;
		}

		public static bool GetWindowPlacement(IntPtr hWnd, ref NativeMethods.WINDOWPLACEMENT placement)
		{
			if (IsWindows)
				return NativeGetWindowPlacement(hWnd, ref placement);
			Form form = Control.FromHandle(hWnd) as Form;
			if (form == null)
				return false;
			Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
			placement.flags = 0;
			switch (form.WindowState)
			{
				case FormWindowState.Maximized:
					placement.showCmd = SW_SHOWMAXIMIZED;
					break;
				case FormWindowState.Minimized:
					placement.showCmd = SW_SHOWMINIMIZED;
					break;
				default:
					placement.showCmd = SW_SHOWNORMAL;
					break;
			}
			placement.ptMinPosition_x = -1;
			placement.ptMinPosition_y = -1;
			placement.ptMaxPosition_x = -1;
			placement.ptMaxPosition_y = -1;
			placement.rcNormalPosition_left = bounds.Left;
			placement.rcNormalPosition_top = bounds.Top;
			placement.rcNormalPosition_right = bounds.Right;
			placement.rcNormalPosition_bottom = bounds.Bottom;
			return true;
		}

		public static bool SetWindowPlacement(IntPtr hWnd, ref NativeMethods.WINDOWPLACEMENT placement)
		{
			if (IsWindows)
				return NativeSetWindowPlacement(hWnd, ref placement);
			Form form = Control.FromHandle(hWnd) as Form;
			if (form == null)
				return false;
			Rectangle bounds = Rectangle.FromLTRB(placement.rcNormalPosition_left, placement.rcNormalPosition_top,
				placement.rcNormalPosition_right, placement.rcNormalPosition_bottom);
			if (form.WindowState != FormWindowState.Normal)
				form.WindowState = FormWindowState.Normal;
			if (bounds.Width > 0 && bounds.Height > 0)
				form.Bounds = bounds;
			ShowWindow(hWnd, placement.showCmd);
			return true;
		}

		public static bool GetWindowRect(IntPtr hWnd, ref NativeMethods.RECT rect)
		{
			if (IsWindows)
				return NativeGetWindowRect(hWnd, ref rect);
			Control control = Control.FromHandle(hWnd);
			if (control == null)
				return false;
			Rectangle bounds = control.Parent != null ? control.Parent.RectangleToScreen(control.Bounds) : control.Bounds;
			rect.left = bounds.Left;
			rect.top = bounds.Top;
			rect.right = bounds.Right;
			rect.bottom = bounds.Bottom;
			return true;
		}

		public static bool ScreenToClient(IntPtr hWnd, ref Point point)
		{
			if (IsWindows)
				return NativeScreenToClient(hWnd, ref point);
			Control control = Control.FromHandle(hWnd);
			if (control == null)
				return false;
			point = control.PointToClient(point);
			return true;
		}

		public static int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
		{
			if (!IsWindows)
				return 0;
			return (int)NativeSendMessage(hWnd, msg, new IntPtr(wParam), new IntPtr(lParam)).ToInt64();
		}

		public static int SendMessage(IntPtr hWnd, int msg, uint wParam, uint lParam)
		{
			if (!IsWindows)
				return 0;
			return (int)NativeSendMessage(hWnd, msg, new IntPtr(unchecked((int)wParam)), new IntPtr(unchecked((int)lParam))).ToInt64();
		}

		public static bool DestroyCaret()
		{
			if (IsWindows)
				return NativeDestroyCaret();
			return false;
		}

		public static SafeHookHandle SetWindowsHookEx(int hookType, Hook callback, IntPtr module, int threadId)
		{
			if (IsWindows)
				return NativeSetWindowsHookEx(hookType, callback, module, threadId);
			return new SafeHookHandle();
		}

		public static int GetCurrentThreadId()
		{
			if (IsWindows)
				return NativeGetCurrentThreadId();
			return Thread.CurrentThread.ManagedThreadId;
		}

		public static IntPtr GetCurrentProcess()
		{
			if (IsWindows)
				return NativeGetCurrentProcess();
			return new IntPtr(-1);
		}

		public static bool TerminateProcess(IntPtr process, uint exitCode)
		{
			if (IsWindows)
				return NativeTerminateProcess(process, exitCode);
			if (process != new IntPtr(-1))
				return false;
			Environment.Exit(unchecked((int)exitCode));
			return true;
		}

		public static IntPtr LoadLibraryExA(string fileName, IntPtr file, int flags)
		{
			if (IsWindows)
				return NativeLoadLibraryExA(fileName, file, flags);
			return IntPtr.Zero;
		}

		public static bool DeleteObject(IntPtr hObject)
		{
			if (IsWindows)
				return NativeDeleteObject(hObject);
			return false;
		}

		public static void FixFPU(bool force)
		{
			if (!IsWindows)
				return;
			try
			{
				if (force || (NativeControlFP(0, 0) & MCW_EM) != MCW_EM)
					NativeFPReset();
			}
			catch (DllNotFoundException)
			{
			}
			catch (EntryPointNotFoundException)
			{
			}
		}

		[DllImport("user32.dll", EntryPoint = "IsWindow")]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool NativeIsWindow(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "IsWindowVisible")]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool NativeIsWindowVisible(IntPtr hWnd);

		[DllImport("user32.dll", EntryPoint = "SetParent", SetLastError = true)]
		private static extern IntPtr NativeSetParent(IntPtr hWndChild, IntPtr hWndNewParent);

		[DllImport("user32.dll", EntryPoint = "GetAncestor")]
		private static extern IntPtr NativeGetAncestor(IntPtr hWnd, int flags);

		[DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
		private static extern IntPtr NativeGetDesktopWindow();

		[DllImport("user32.dll", EntryPoint = "GetWindow")]
		private static extern IntPtr NativeGetWindow(IntPtr hWnd, int command);

		[DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
		private static extern IntPtr NativeGetForegroundWindow();

		[DllImport("user32.dll", EntryPoint = "ShowWindow")]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool NativeShowWindow(IntPtr hWnd, int command);

		[DllImport("user32.dll", EntryPoint = "GetWindowPlacement", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool NativeGetWindowPlacement(IntPtr hWnd, ref NativeMethods.WINDOWPLACEMENT placement);

		[DllImport("user32.dll", EntryPoint = "SetWindowPlacement", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool NativeSetWindowPlacement(IntPtr hWnd, ref NativeMethods.WINDOWPLACEMENT placement);

		[DllImport("user32.dll", EntryPoint = "GetWindowRect", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool NativeGetWindowRect(IntPtr hWnd, ref NativeMethods.RECT rect);

		[DllImport("user32.dll", EntryPoint = "ScreenToClient")]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool NativeScreenToClient(IntPtr hWnd, ref Point point);

		[DllImport("user32.dll", EntryPoint = "SendMessageW")]
		private static extern IntPtr NativeSendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", EntryPoint = "DestroyCaret")]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool NativeDestroyCaret();

		[DllImport("user32.dll", EntryPoint = "SetWindowsHookExW", SetLastError = true)]
		private static extern SafeHookHandle NativeSetWindowsHookEx(int hookType, Hook callback, IntPtr module, int threadId);

		[DllImport("user32.dll")]
		private static extern IntPtr CallNextHookEx(SafeHookHandle hook, int nCode, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool UnhookWindowsHookEx(IntPtr hook);

		[DllImport("kernel32.dll", EntryPoint = "GetCurrentThreadId")]
		private static extern int NativeGetCurrentThreadId();

		[DllImport("kernel32.dll", EntryPoint = "GetCurrentProcess")]
		private static extern IntPtr NativeGetCurrentProcess();

		[DllImport("kernel32.dll", EntryPoint = "TerminateProcess", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool NativeTerminateProcess(IntPtr process, uint exitCode);

		[DllImport("kernel32.dll", EntryPoint = "LoadLibraryExA", CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern IntPtr NativeLoadLibraryExA(string fileName, IntPtr file, int flags);

		[DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
		[return: MarshalAs(UnmanagedType.Bool)]
		private static extern bool NativeDeleteObject(IntPtr hObject);

		[DllImport("msvcrt.dll", EntryPoint = "_controlfp", CallingConvention = CallingConvention.Cdecl)]
		private static extern int NativeControlFP(int newControl, int mask);

		[DllImport("msvcrt.dll", EntryPoint = "_fpreset", CallingConvention = CallingConvention.Cdecl)]
		private static extern void NativeFPReset();
	}
}
