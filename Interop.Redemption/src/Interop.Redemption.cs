/*
 * Declares a COM-imported class whose methods have no managed bodies: each call is routed by the
 * runtime's COM interop to the registered COM object, with arguments marshaled as BSTR strings or
 * VARIANTs. ClassInterfaceType.None means no class interface is generated, so callers reach these
 * members through the two implemented interfaces.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.Redemption
{
   
    /// <summary>
    /// SafeItem class
    /// </summary>
    [ComImport()]
    [Guid("48E02FAA-1994-4FE1-AEB8-CE4BBB6AF8EC")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public class _SafeItemClass : _ISafeItem, _SafeItem
    {
        /// <summary>
        /// GUID is passed as a BSTR and ID as a VARIANT.
        /// </summary>
        [DispId(0x00BADBAD)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetIDsFromNames([In, MarshalAs(UnmanagedType.BStr)] string GUID, [In, MarshalAs(UnmanagedType.Struct)] object ID);

        [DispId(0x0000F075)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Send();        

        /// <summary>
        /// When Type is omitted, C# callers pass 3.
        /// </summary>
        [DispId(0x00BADBB0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Import([In, MarshalAs(UnmanagedType.BStr)] string Path, [In] int Type = 3);     

        /// <summary>
        /// If a C# caller omits Type, it passes Type.Missing, which the interop layer sends as a
        /// missing-parameter VARIANT.
        /// </summary>
        [DispId(0x0000F051)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveAs(
             [In, MarshalAs(UnmanagedType.BStr)] string Path, 
             [In, Optional, MarshalAs(UnmanagedType.Struct)] object Type); 
        
        /// <summary>
        /// Item can be any object and is marshaled as a VARIANT.
        /// </summary>
        [DispId(0x00BADBB2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CopyTo([In, MarshalAs(UnmanagedType.Struct)] object Item);
    }
    
}
