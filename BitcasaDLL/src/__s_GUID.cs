/*
 * Declares __s_GUID as a 16-byte native layout with one declared int field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 0x10)]
internal struct __s_GUID
{
    private int Data4;
}
