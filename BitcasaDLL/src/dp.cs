/*
 * Declares dp, a 20-byte native layout with one int field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct dp
{
    private int _CALC;
}
