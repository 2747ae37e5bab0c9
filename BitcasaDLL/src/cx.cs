/*
 * Declares cx, a 44-byte native layout with one int field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 0x2c)]
internal struct cx
{
    private int _CARGS;
}
