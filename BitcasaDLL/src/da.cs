/*
 * Declares da, a 68-byte sequential native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 0x44)]
internal struct da
{
    private long _Is_Boolean01;
}
