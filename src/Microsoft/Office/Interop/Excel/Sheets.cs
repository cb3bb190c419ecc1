/*
 * Embedded COM interop view of Excel's Sheets collection with only its indexer. The index goes in
 * as a VARIANT, either a 1-based position or a sheet name, and the sheet comes back as an
 * IDispatch object that the caller must cast.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>   Sheets. </summary>
    [Guid("000208D7-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [ComImport]
    [InterfaceType(2)]
    public interface Sheets : IEnumerable
    {
        [DispId(170)]
        object this[[In][MarshalAs(UnmanagedType.Struct)] object Index] { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(170)] get; }
    }
}
