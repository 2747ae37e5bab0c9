/*
 * Declares _GUID as a 16-byte native layout with one declared int field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 0x10), NativeCppClass]
internal struct _GUID
{
    private int Data4;
}
