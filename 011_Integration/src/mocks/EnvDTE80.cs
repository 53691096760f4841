/*
 * Declares interop types for the DTE2 automation object and an error-items collection, each with
 * only a few members. In DTE2, each property hides the _DTE member of the same name with new and
 * keeps its DispId, the number late-bound calls use. DefaultMember marks Name as the default
 * member.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EnvDTE80 {
	[Guid("2EE1E9FA-0AFE-4348-A89F-ED9CB45C99CF")]
	[DefaultMember("Name")]
	[TypeIdentifier]
	[ComImport()]
	public interface DTE2 : EnvDTE._DTE {
		[DispId(0)]
		new string Name {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(111)]
		new EnvDTE.Events Events {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(111)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(221)]
		new EnvDTE.Document ActiveDocument {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(221)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}

	[TypeIdentifier]
	[Guid("DCF93A30-D013-42F4-8AEE-9F5BA215FB8B")]
	[ComImport()]
	public interface ErrorItems {
		[DispId(4)]
		int Count {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
		}
	}
}
