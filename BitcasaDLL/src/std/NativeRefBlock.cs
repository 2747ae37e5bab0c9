/*
 * Declares NativeRefBlock in namespace std as a 24-byte native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 0x18), NativeCppClass]
    internal struct NativeRefBlock
    {
        private unsafe long _Facptr;
    }
}
