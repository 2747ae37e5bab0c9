/*
 * Declares dz, a 50-byte sequential native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 50), NativeCppClass]
internal struct dz
{
    private long random_bytes;
}
