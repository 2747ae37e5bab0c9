/*
 * Declares _s__CatchableType as a 36-byte sequential native layout with one int field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 0x24), UnsafeValueType]
internal struct _s__CatchableType
{
    private int sizeOrOffset;
}
