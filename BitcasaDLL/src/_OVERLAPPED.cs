/*
 * Declares _OVERLAPPED as a 32-byte native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct _OVERLAPPED
{
    private long hEvent;
}
