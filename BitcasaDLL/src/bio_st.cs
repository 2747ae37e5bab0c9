/*
 * Declares bio_st as a 104-byte native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[StructLayout(LayoutKind.Sequential, Size = 0x68), NativeCppClass]
internal struct bio_st
{
    private unsafe long @method;
}
