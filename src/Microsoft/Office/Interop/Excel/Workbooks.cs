using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>   Workbooks. </summary>
    [Guid("000208DB-0000-0000-C000-000000000046")]
    [DefaultMember("_Default")]
    [TypeIdentifier]
    [ComImport]
    [InterfaceType(2)]
    public interface Workbooks : IEnumerable
    {
        /// <summary>
        /// Omit Template to get a blank workbook. The call goes through IDispatch by DispId, so the
        /// locale ID travels with the call, not after Template.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(181)]
        [LCIDConversion(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Add([In][Optional][MarshalAs(UnmanagedType.Struct)] object Template);
    }
}
