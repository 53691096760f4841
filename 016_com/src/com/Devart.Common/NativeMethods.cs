using System;
using System.Runtime.InteropServices;

namespace Devart.Common
{
	public static class NativeMethods
	{
		public static readonly IntPtr HWND_MESSAGE = new IntPtr(-3);

		public const int S_OK = 0;
		public const int E_NOTIMPL = unchecked((int)0x80004001);
		public const int E_FAIL = unchecked((int)0x80004005);
		public const int E_UNEXPECTED = unchecked((int)0x8000FFFF);

		[StructLayout(LayoutKind.Sequential)]
		public struct WINDOWPLACEMENT
		{
			public int length;
			public int flags;
			public int showCmd;
			public int ptMinPosition_x;
			public int ptMinPosition_y;
			public int ptMaxPosition_x;
			public int ptMaxPosition_y;
			public int rcNormalPosition_left;
			public int rcNormalPosition_top;
			public int rcNormalPosition_right;
			public int rcNormalPosition_bottom;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct CWPSTRUCT
		{
			public IntPtr lParam;
			public IntPtr wParam;
			public int message;
			public IntPtr hwnd;
		}
	}
}
