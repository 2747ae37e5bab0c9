/*
 * Declares json_object as a 64-byte native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[StructLayout(LayoutKind.Sequential, Size = 0x40), NativeCppClass, UnsafeValueType]
internal struct json_object
{
    private long members;
}
