/*
 * Embedded COM interop view of Excel's worksheet with its Range accessor and Name. The indexer is
 * renamed Range. It takes Cell1, either an address like "A1" or a cell, and an optional Cell2 as
 * the opposite corner, so sheet["A1", "C3"] returns a nine-cell block.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>   A work sheet. </summary>
    [Guid("000208D8-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [ComImport]
    [InterfaceType(2)]
    public interface _Worksheet
    {
        [IndexerName("Range")]
        [DispId(197)]
        Range this[[In][MarshalAs(UnmanagedType.Struct)] object Cell1, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Cell2] { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(197)] get; }

        /// <summary>
        /// Name is marshalled as a BSTR in both directions, and assigning it renames the sheet tab.
        /// </summary>
        [DispId(110)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(110)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(110)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
