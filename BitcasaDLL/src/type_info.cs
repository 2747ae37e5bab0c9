/*
 * Declares type_info as a 24-byte sequential native layout holding one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[StructLayout(LayoutKind.Sequential, Size = 0x18), UnsafeValueType, NativeCppClass]
internal struct type_info
{
    private unsafe long _vfptr;
}
