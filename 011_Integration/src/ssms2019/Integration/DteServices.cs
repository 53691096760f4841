/*
 * Fetches Visual Studio services from the DTE object through its COM IServiceProvider by
 * requesting IUnknown and wrapping the pointer as a managed object.
 */
using System;
using System.Runtime.InteropServices;
using EnvDTE80;
using Microsoft.VisualStudio.OLE.Interop;
using IServiceProvider = Microsoft.VisualStudio.OLE.Interop.IServiceProvider;

namespace Devart.SytaTor.Integration
{
	static class DteServices
	{
		public static object GetService(DTE2 dte, Guid guid)
		{
			IServiceProvider sp = (IServiceProvider)dte;
			if (sp == null)
				return null;
			object obj = null;

			IntPtr service_ptr = IntPtr.Zero;
			Guid iid_unknown = IID_IUnknown;
			// Returns null unless QueryService succeeds (HRESULT >= 0) and yields a non-zero
			// pointer.
			if (sp.QueryService(ref guid, ref iid_unknown, out service_ptr) >= 0 && service_ptr != IntPtr.Zero)
			{
				try
				{
					obj = System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(service_ptr);
				}
				finally
				{
					// Releases the reference QueryService added; the managed wrapper keeps its
					// own.
					System.Runtime.InteropServices.Marshal.Release(service_ptr);
				}
			}

			return obj;
		}

		static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

		public static T GetService<T>(DTE2 dte)
		{
			return (T)GetService(dte, typeof(T).GUID);
		}

		public static R GetService<I, R>(DTE2 dte)
		{
			return (R)GetService(dte, typeof(I).GUID);
		}
	}
}
