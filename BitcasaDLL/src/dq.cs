/*
 * Declares dq, a 36-byte sequential native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 0x24), UnsafeValueType]
internal struct dq
{
    private long _Image_Ternaion;
}
