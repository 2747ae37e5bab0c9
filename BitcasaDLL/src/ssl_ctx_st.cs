/*
 * Declares ssl_ctx_st as a 712-byte sequential native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 0x2c8), NativeCppClass]
internal struct ssl_ctx_st
{
    private unsafe long method;
}
