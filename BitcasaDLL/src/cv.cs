/*
 * Declares cv, a 36-byte native layout with one int field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[StructLayout(LayoutKind.Sequential, Size = 0x24), NativeCppClass]
internal struct cv
{
    private int _acl;
}
