/*
 * Declares _s__RTTICompleteObjectLocator2 as a 36-byte sequential native layout with one int
 * field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[StructLayout(LayoutKind.Sequential, Size = 0x24), NativeCppClass]
internal struct _s__RTTICompleteObjectLocator2
{
    private int pTypeDescriptor;
}
