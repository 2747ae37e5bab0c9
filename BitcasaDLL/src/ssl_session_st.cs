/*
 * Declares ssl_session_st as a 336-byte sequential native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 0x150)]
internal struct ssl_session_st
{
    private unsafe long cipher;
}
