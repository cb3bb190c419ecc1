/*
 * Embedded COM interop view of Excel's Font that exposes only Bold. Calls go through IDispatch
 * using DispId 96.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>   Font. </summary>
    [Guid("0002084D-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [ComImport]
    [InterfaceType(2)]
    public interface Font
    {
        /// <summary>
        /// Bold is typed object because it is marshalled as a VARIANT. The getter and setter share
        /// DispId 96, so both reach the same dispatch property.
        /// </summary>
        [DispId(96)]
        object Bold
        {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(96)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(96)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }
}
