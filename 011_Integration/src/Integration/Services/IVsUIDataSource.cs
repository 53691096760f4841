/*
 * Declares four COM interfaces of the Visual Studio UI data-source model for interop, inside the
 * shell's interop namespace. TypeIdentifier together with ComImport and Guid makes each one
 * type-equivalent to any interface with the same GUID. Every method is PreserveSig: it returns the
 * HRESULT as an int instead of throwing, so callers must check it.
 */
using Microsoft.VisualStudio.OLE.Interop;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.VisualStudio.Shell.Interop {
	[ComImport()]
	[Guid("8D11DD44-7EF2-4C7A-B188-7DA136657F68")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeIdentifier]
	public interface IVsUIDataSource : IVsUISimpleDataSource {
		/// <summary>
		/// Methods are called through vtable slots in declaration order, so reordering or inserting
		/// members changes which native method runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int GetValue([In, MarshalAs(UnmanagedType.LPWStr)] string prop, [MarshalAs(UnmanagedType.Interface)] out IVsUIObject ppValue);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int SetValue([In, MarshalAs(UnmanagedType.LPWStr)] string prop, [In, MarshalAs(UnmanagedType.Interface)] IVsUIObject pValue);

		/// <summary>
		/// The cookie returned in pCookie is the value UnadvisePropertyChangeEvents takes to end
		/// that subscription.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int AdvisePropertyChangeEvents([In, MarshalAs(UnmanagedType.Interface)] IVsUIDataSourcePropertyChangeEvents pAdvise, out uint pCookie);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int UnadvisePropertyChangeEvents([In] uint cookie);
	}


	[Guid("EC495559-B090-435E-8D7E-3D95286A9BE8")]
	[TypeIdentifier]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport()]
	public interface IVsUIDataSourcePropertyChangeEvents : IVsUIEventSink {
		/// <summary>
		/// Disconnect is declared again ahead of OnPropertyChanged because a .NET COM interface
		/// does not place its base interface's methods in its own vtable.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int Disconnect([In, MarshalAs(UnmanagedType.Interface)] IVsUISimpleDataSource pSource);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int OnPropertyChanged([In, MarshalAs(UnmanagedType.Interface)] IVsUIDataSource pDataSource,
			[In, MarshalAs(UnmanagedType.LPWStr)] string prop, [In, MarshalAs(UnmanagedType.Interface)] IVsUIObject pVarOld,
			[In, MarshalAs(UnmanagedType.Interface)] IVsUIObject pVarNew);
	}


	[Guid("D5083078-66C7-4047-B101-62A5F7997EC5")]
	[TypeIdentifier]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport()]
	public interface IVsUIElementPane {
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int SetUIElementSite([In, MarshalAs(UnmanagedType.Interface)] Microsoft.VisualStudio.OLE.Interop.IServiceProvider pSP);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int CreateUIElementPane([MarshalAs(UnmanagedType.IUnknown)] out object punkUIElement);
	}


	[TypeIdentifier]
	[Guid("515953AC-99C6-4F1B-8645-636A57E4B1E2")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport()]
	public interface IVsUIEventSink {
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int Disconnect([In, MarshalAs(UnmanagedType.Interface)] IVsUISimpleDataSource pSource);
	}
}
