/*
 * Declares fs, a 91-byte sequential native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[StructLayout(LayoutKind.Sequential, Size = 0x5b), UnsafeValueType, NativeCppClass]
internal struct fs
{
    private long UTF8_mbrtoc32;
}
