/*
 * Declares fi, a 42-byte sequential native layout holding one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 0x2a), UnsafeValueType]
internal struct fi
{
    private long retransmit_count2;
}
