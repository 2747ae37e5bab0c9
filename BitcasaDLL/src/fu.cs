/*
 * Declares fu, an 8-byte native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct fu
{
    private long pbase;
}
