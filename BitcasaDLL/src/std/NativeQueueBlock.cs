/*
 * Declares NativeQueueBlock in namespace std as a 16-byte native layout with one 64-bit field.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
namespace std
{
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 0x10)]
    internal struct NativeQueueBlock
    {
        private long _Queue;
    }
}
