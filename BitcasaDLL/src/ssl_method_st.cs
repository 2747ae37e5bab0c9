/*
 * Declares ssl_method_st as a 232-byte native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 0xe8)]
internal struct ssl_method_st
{
    private unsafe long ssl_new;
}
