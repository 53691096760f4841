/*
 * Declares a managed view of a COM automation interface for an animation control, plus option
 * enums used alongside it. The runtime does not implement the interface members itself: a COM
 * object that is cast to this interface routes each call to that object. The properties cover
 * playback and appearance settings. The methods open a file, play or stop it, close it, and start
 * a drag. The flags enums below can be combined bitwise, while the plain enums each name one
 * choice.
 */
namespace Devart.SytaTor.Wizards.Export
{
    /// <summary>
    /// ComImport together with Guid binds this interface to the COM interface that has that
    /// identifier, so the Guid must match the type library exactly or casts to the interface fail.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibType((short)4304)]
    [System.Runtime.InteropServices.Guid("B09DE713-87C1-11D1-8BE3-0000F8754DA1")]
    public interface IAnimation
    {
        /// <summary>
        /// Each DispId gives the dispatch identifier used when the member is called by late
        /// binding, and the getter and setter repeat the property's identifier.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        bool AutoPlay
        {
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        [System.Runtime.InteropServices.DispId(2)]
        BackStyleConstants BackStyle
        {
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        [System.Runtime.InteropServices.DispId(3)]
        bool Center
        {
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Negative dispatch identifiers such as this one, -515, -501 and -552 are the standard OLE
        /// identifiers for the Enabled, hWnd, BackColor and AboutBox members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-514)]
        bool Enabled
        {
            [System.Runtime.InteropServices.DispId(-514)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(-514)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// The handle is read-only and marshaled as a 32-bit int through the OLE_HANDLE alias, so
        /// the value holds at most 32 bits.
        /// </summary>
        [System.Runtime.InteropServices.ComAliasName("stdole.OLE_HANDLE")]
        [System.Runtime.InteropServices.DispId(-515)]
        int hWnd
        {
            [System.Runtime.InteropServices.DispId(-515)]
            [System.Runtime.InteropServices.TypeLibFunc((short)1024)]
            [return: System.Runtime.InteropServices.ComAliasName("stdole.OLE_HANDLE")]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// OLE_COLOR travels as an unsigned 32-bit value, which is why the property is uint rather
        /// than a managed color type.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-501)]
        [System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
        uint BackColor
        {
            [System.Runtime.InteropServices.DispId(-501)]
            [return: System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(-501)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
            set;
        }

        [System.Runtime.InteropServices.DispId(1551)]
        OLEDropConstants OLEDropMode
        {
            [System.Runtime.InteropServices.DispId(1551)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(1551)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Close();

        /// <summary>
        /// The file name is marshaled as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Open([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFilename);

        /// <summary>
        /// Each argument is marshaled as a VARIANT and marked Optional, so callers may leave any of
        /// the repeat count, start frame or end frame unset.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Play([System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object varRepeatCount, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object varStartFrame, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Optional][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object varEndFrame);

        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Stop();

        /// <summary>
        /// PreserveSig stops a failure HRESULT from becoming an exception, and because the method
        /// returns void, any such result is discarded.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-552)]
        [System.Runtime.InteropServices.TypeLibFunc((short)64)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AboutBox();

        [System.Runtime.InteropServices.DispId(1552)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OLEDrag();
    }
}
namespace Devart.SytaTor.Wizards.Export
{
    /// <summary>
    /// The Guid ties this enum to its definition in the type library. Its values are what the
    /// OLEDropMode property sends and returns.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D8898461-742F-11CF-8AEA-00AA00C00905")] public enum OLEDropConstants
    { cc2OLEDropManual = 1, cc2OLEDropNone = 0 }
    /// <summary>
    /// Values passed through the BackStyle property, with 0 meaning transparent and 1 meaning
    /// opaque.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("B09DE712-87C1-11D1-8BE3-0000F8754DA1")] public enum BackStyleConstants
    { cc2BackstyleOpaque = 1, cc2BackstyleTransparent = 0 }
    /// <summary>
    /// Each file kind has its own bit, so All, at 7, equals Dump, Config and Index combined (1 + 2
    /// + 4).
    /// </summary>
    [System.FlagsAttribute()] public enum OverwriteFiles
    { None = 0, Dump = 1, Config = 2, Index = 4, All = 7 }
    /// <summary>
    /// The values are bit flags meant to be OR-ed together, so Rows with Indexes gives 5. Testing
    /// one option needs a mask check, not an equality check.
    /// </summary>
    [System.FlagsAttribute()] public enum Parameters
    { None = 0, Rows = 1, Constraints = 2, Indexes = 4, Triggers = 8, Grants = 16, Compress = 32, Consistent = 64, Direct = 128, Reuse = 256, Ignore = 1024, Commit = 2048, Show = 4096 }
    /// <summary>
    /// Not a flags enum, so Full at 3 is a separate choice rather than Table with User. There is no
    /// zero member, so default(Modes) matches no name.
    /// </summary>
    public enum Modes
    { Table = 1, User = 2, Full = 3, Tablespace = 4 }
    /// <summary>
    /// TableAll is 0, so an unset TableModes value reads as TableAll.
    /// </summary>
    public enum TableModes
    { TableAll = 0, TableManual = 1, TableSelect = 2 }
    /// <summary>
    /// None is 0, so an unset IncrementType value reads as None.
    /// </summary>
    public enum IncrementType
    { None = 0, System = 1, Restore = 2 }
}
