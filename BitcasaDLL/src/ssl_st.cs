/*
 * Declares ssl_st as a 776-byte sequential native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 0x308), NativeCppClass]
internal struct ssl_st
{
    private unsafe long method;
}
