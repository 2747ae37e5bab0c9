/*
 * Declares _s__RTTIClassHierarchyDescriptor as a 20-byte sequential native layout with one int
 * field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
[StructLayout(LayoutKind.Sequential, Size = 20), NativeCppClass]
internal struct _s__RTTIClassHierarchyDescriptor
{
    private int signature;
}
