/*
 * Declares the COM view of one worksheet column: its name, number and data type, clearing it, and
 * reading or writing its values as VARIANTs over an optional row range. Declaration order,
 * including the gap placeholders, must match the COM vtable.
 */
namespace Mtb
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("EA2745CD-18A4-46E3-A97B-FAA69073D743"), TypeIdentifier]
    public interface IColumn
    {
        /// <summary>
        /// Keeps the vtable slots ahead of Name occupied so Name binds to the right slot; removing
        /// or moving a gap shifts every later call onto a different COM method.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        void _VtblGap1_2();
        [DispId(2)]
        string Name { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(3)]
        int Number { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        void _VtblGap2_1();
        [DispId(5)]
        MtbDataTypes DataType { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        void _VtblGap3_2();
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        /// <summary>
        /// Omitted StartRow and NumRows arguments go out as missing VARIANTs, leaving the row range
        /// to the host.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetData([In, MarshalAs(UnmanagedType.Struct), Optional] object StartRow, [In, MarshalAs(UnmanagedType.Struct), Optional] object NumRows);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void SetData([In, MarshalAs(UnmanagedType.Struct)] ref object Data, [In, MarshalAs(UnmanagedType.Struct), Optional] object StartRow, [In, MarshalAs(UnmanagedType.Struct), Optional] object NumRows);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        void _VtblGap4_3();
        [DispId(14)]
        string SynthesizedName { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
