/*
 * Declares x509_st as a 160-byte sequential native layout holding one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[UnsafeValueType, NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 160)]
internal struct x509_st
{
    private unsafe long cert_info;
}
