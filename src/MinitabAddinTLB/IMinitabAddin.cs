/*
 * Declares the COM contract an add-in implements so its host can ask for its name, description and
 * menu, connect and disconnect it, pass it menu picks and notifications, and query and run named
 * custom commands. Member order fixes the vtable layout and each DispId serves late-bound
 * IDispatch calls, so reordering or renumbering members breaks the binding.
 */
namespace MinitabAddinTLB
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, Guid("A3BF5F00-AF96-48FC-9736-91F55EDDE890")]
    public interface IMinitabAddin
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();
        /// <summary>
        /// Every argument is marshalled both ways, so the implementation writes the menu name, item
        /// array and flags back into the caller's variables instead of returning them.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void GetMenuItems([Out, In, MarshalAs(UnmanagedType.BStr)] ref string sMainMenu, [Out, In] ref Array saMenuItems, [Out, In] ref int iFlags);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void OnConnect([In] IntPtr iHwnd, [In, MarshalAs(UnmanagedType.IDispatch)] object pApplication, [Out, In] ref int iFlags);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void OnDisconnect();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string OnDispatchCommand([In] int iMenu);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void OnNotify([In] AddinNotifyType eType);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        bool QueryCustomCommand([In, MarshalAs(UnmanagedType.BStr)] string sName);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteCustomCommand([In, MarshalAs(UnmanagedType.BStr)] string sName, [In] ref Array saArgs);
    }
}
