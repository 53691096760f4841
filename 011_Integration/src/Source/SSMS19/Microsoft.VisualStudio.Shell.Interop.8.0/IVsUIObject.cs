/*
 * Declares the COM interface IVsUIObject for interop. It is identified by its GUID, and
 * TypeIdentifier marks it for type equivalence with other declarations of the same interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.VisualStudio.Shell.Interop
{
	[ComImport]
	[TypeIdentifier]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("86FD1A37-A8C2-41DF-98FA-086D79BFD33E")]
	public interface IVsUIObject
	{
		/// <summary>
		/// Each method keeps its COM signature. The int return value is the HRESULT and the result
		/// comes back through the out parameter, so failures return a code instead of throwing.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int get_Type([MarshalAs(UnmanagedType.BStr)] out string pTypeName);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int get_Format(out uint pdwDataFormat);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int get_Data([MarshalAs(UnmanagedType.Struct)] out object pVar);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		int Equals([In][MarshalAs(UnmanagedType.Interface)] IVsUIObject pOtherObject, out bool pfAreEqual);
	}
}
