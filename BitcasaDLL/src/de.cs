/*
 * Declares de, a 67-byte sequential native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 0x43), NativeCppClass]
internal struct de
{
    private long _Mod_Mod;
}
