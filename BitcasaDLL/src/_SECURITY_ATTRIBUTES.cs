/*
 * Declares _SECURITY_ATTRIBUTES as a 24-byte native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 0x18)]
internal struct _SECURITY_ATTRIBUTES
{
    private long nLength;
}
