/*
 * Declares eh, a 31-byte sequential native layout holding one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[StructLayout(LayoutKind.Sequential, Size = 0x1f), NativeCppClass, UnsafeValueType]
internal struct eh
{
    private long _VC_EXCEPTION_RECORD;
}
