/*
 * Declares cy, a 20-byte sequential native layout with one int field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct cy
{
    private int _HAVE_SYS_PTRACE_H;
}
