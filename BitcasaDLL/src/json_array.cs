/*
 * Declares json_array as a 72-byte native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 0x48), NativeCppClass]
internal struct json_array
{
    private long array;
}
