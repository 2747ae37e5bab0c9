/*
 * Declares _Fac_node in namespace std as a 16-byte native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
namespace std
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 0x10)]
    internal struct _Fac_node
    {
        private unsafe long _Next;
    }
}
