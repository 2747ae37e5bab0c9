/*
 * Declares _s__ThrowInfo as a 28-byte native layout with one int field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[StructLayout(LayoutKind.Sequential, Size = 0x1c), NativeCppClass]
internal struct _s__ThrowInfo
{
    private int attributes;
}
