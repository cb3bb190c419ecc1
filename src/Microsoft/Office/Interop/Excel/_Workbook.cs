/*
 * Embedded COM interop view of Excel's workbook, exposing its two sheet collections and SaveAs.
 * Like the other Excel interfaces here, it is a dispinterface, so every member is called through
 * IDispatch by its DispId. Sheets and Worksheets both return the Sheets interface, and its indexer
 * hands back untyped sheet objects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>   _Workbook. </summary>
    [Guid("000208DA-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [ComImport]
    [InterfaceType(2)]
    public interface _Workbook
    {
        /// <summary>
        /// Sheets lists every kind of sheet, including chart sheets. Because of that, a numeric
        /// index here can pick a different sheet than the same index in Worksheets.
        /// </summary>
        [DispId(485)]
        Sheets Sheets
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(485)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Worksheets, at DispId 494, holds only worksheets, which makes it the collection to index
        /// when the result is used as a _Worksheet.
        /// </summary>
        [DispId(494)]
        Sheets Worksheets
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(494)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Every argument is optional, and AccessMode defaults to xlNoChange. The twelve arguments
        /// go to IDispatch by position, so their order must not change.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1925)]
        [LCIDConversion(12)]
        void SaveAs([In][Optional][MarshalAs(UnmanagedType.Struct)] object Filename, [In][Optional][MarshalAs(UnmanagedType.Struct)] object FileFormat, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Password, [In][Optional][MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In][Optional][MarshalAs(UnmanagedType.Struct)] object ReadOnlyRecommended, [In][Optional][MarshalAs(UnmanagedType.Struct)] object CreateBackup, [In][Optional][DefaultParameterValue(XlSaveAsAccessMode.xlNoChange)] XlSaveAsAccessMode AccessMode, [In][Optional][MarshalAs(UnmanagedType.Struct)] object ConflictResolution, [In][Optional][MarshalAs(UnmanagedType.Struct)] object AddToMru, [In][Optional][MarshalAs(UnmanagedType.Struct)] object TextCodepage, [In][Optional][MarshalAs(UnmanagedType.Struct)] object TextVisualLayout, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Local);
    }
}
