/*
 * Declares two member-less, dispatch-only COM interfaces, so any object cast to them is reached
 * only through IDispatch late binding.
 */
using System.Runtime.InteropServices;

namespace Interop.Redemption
{
    /// <summary>
    /// The two interfaces that _SafeItemClass names.
    /// </summary>
    [ComImport()]
    [Guid("0F6A2B3E-3E09-4C2C-9D6F-2F0A5C0D6E11")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ISafeItem
    {
    }

    [ComImport()]
    [Guid("7C4B8E21-9A0D-4F3B-8E57-1D2C3B4A5F60")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _SafeItem
    {
    }
}
