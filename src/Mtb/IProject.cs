/*
 * Declares the COM project members used here: getting or setting the active worksheet and running
 * a command string, optionally against a given worksheet.
 */
namespace Mtb
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("75CD68CC-3C20-4FB7-BDC1-9555ABBC512A"), TypeIdentifier]
    public interface IProject
    {
        /// <summary>
        /// Holds the earlier vtable slots so ActiveWorksheet and ExecuteCommand keep their COM
        /// positions.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        void _VtblGap1_6();
        [DispId(6)]
        Mtb.Worksheet ActiveWorksheet { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        void _VtblGap2_9();
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteCommand([In, MarshalAs(UnmanagedType.BStr)] string Command, [In, MarshalAs(UnmanagedType.Struct), Optional] object WorksheetObj);
    }
}
