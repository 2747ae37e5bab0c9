/*
 * Declares json_number as a 56-byte sequential native layout holding one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using BitcasaDLL;
[UnsafeValueType, NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 0x38)]
internal struct json_number
{
    private long value;
}
