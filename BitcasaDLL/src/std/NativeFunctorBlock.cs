/*
 * Declares NativeFunctorBlock in namespace std as an 8-byte native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
namespace std
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct NativeFunctorBlock
    {
        private long _Functor;
    }
}
