/*
 * Declares cz, a 12-byte sequential native layout with one int field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct cz
{
    private int _HAVE_WRITEV_WITH_LARGEFILE_SUPPORT;
}
