/*
 * Declares x509_store_st as a 144-byte native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 0x90)]
internal struct x509_store_st
{
    private unsafe long meth;
}
