/*
 * Declares dg, a 41-byte sequential native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[StructLayout(LayoutKind.Sequential, Size = 0x29), NativeCppClass, UnsafeValueType]
internal struct dg
{
    private long _File_Sck;
}
