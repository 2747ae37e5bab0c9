/*
 * Declares timeval as an 8-byte native layout with one int field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct timeval
{
    private int tv_sec;
}
