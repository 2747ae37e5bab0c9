/*
 * Declares ef, a 34-byte sequential native layout holding one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 0x22)]
internal struct ef
{
    private long _ReadApplicationData;
}
