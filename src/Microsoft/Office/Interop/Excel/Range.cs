/*
 * Embedded COM interop view of Excel's Range, limited to AutoFit, Columns, Font, Resize and Value.
 * InterfaceType(2) makes it a dispinterface, so each call goes through IDispatch by the DispId on
 * its member, and the Range and Font results are again dispatch views.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>   Range. </summary>
    [Guid("00020846-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [ComImport]
    [InterfaceType(2)]
    public interface Range : IEnumerable
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(237)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object AutoFit();

        /// <summary>
        /// Columns returns a Range over the same cells, taken as whole columns, so
        /// Columns.AutoFit() sizes the columns to fit their contents.
        /// </summary>
        [DispId(241)]
        Range Columns
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(241)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(146)]
        Font Font
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(146)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// IndexerName("Resize") turns this indexer into Excel's Resize. For example, range[2, 3]
        /// returns a block of 2 rows by 3 columns starting at this range's top-left cell. Both
        /// sizes are optional VARIANTs.
        /// </summary>
        [IndexerName("Resize")]
        [DispId(256)]
        Range this[[In][Optional][MarshalAs(UnmanagedType.Struct)] object RowSize, [In][Optional][MarshalAs(UnmanagedType.Struct)] object ColumnSize] { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] [DispId(256)] get; }

        /// <summary>
        /// get_Value and set_Value share DispId 6, the parameterized Value property.
        /// RangeValueDataType may be omitted, and set_Value takes the new value in p1.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Value([In][Optional][MarshalAs(UnmanagedType.Struct)] object RangeValueDataType);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(6)]
        void set_Value([In][Optional][MarshalAs(UnmanagedType.Struct)] object RangeValueDataType, [In][Optional][MarshalAs(UnmanagedType.Struct)] object p1);
    }
}
