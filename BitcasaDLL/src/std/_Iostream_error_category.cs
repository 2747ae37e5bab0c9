/*
 * Declares _Iostream_error_category in namespace std as an 8-byte native layout with one 64-bit
 * field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
    internal struct _Iostream_error_category
    {
        private unsafe long _vfptr;
    }
}
