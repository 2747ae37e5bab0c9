/*
 * Declares dy, a 51-byte sequential native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[UnsafeValueType, NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 0x33)]
internal struct dy
{
    private long iso_586_18_atoi;
}
