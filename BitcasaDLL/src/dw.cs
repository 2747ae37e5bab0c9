/*
 * Declares dw, an 85-byte sequential native layout holding one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 0x55), NativeCppClass]
internal struct dw
{
    private long core_default_device0;
}
