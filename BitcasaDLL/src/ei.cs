/*
 * Declares ei, a 33-byte sequential native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 0x21), UnsafeValueType]
internal struct ei
{
    private long _0_readgble;
}
