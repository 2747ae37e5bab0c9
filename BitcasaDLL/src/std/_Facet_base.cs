/*
 * Declares _Facet_base in namespace std as an 8-byte native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
    internal struct _Facet_base
    {
        private unsafe long _vfptr;
    }
}
