/*
 * Declares df, a 66-byte sequential native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[UnsafeValueType, NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 0x42)]
internal struct df
{
    private long iso_11172_2_dec;
}
