/*
 * Declares bio_method_st as an 80-byte native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 80)]
internal struct bio_method_st
{
    private unsafe long bread;
}
