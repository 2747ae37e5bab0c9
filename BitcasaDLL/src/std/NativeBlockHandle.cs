/*
 * Declares NativeBlockHandle, a 32-byte native layout whose ReleaseBlock passes a pointer to
 * Module1.aag.
 */
using System.Runtime.InteropServices;
using std;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
namespace std
{
    [NativeCppClass, UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 0x20)]
    public struct NativeBlockHandle
    {
        private long _Bx;
        [SpecialName]
        public unsafe static void ReleaseBlock(NativeBlockHandle* _0)
        {
            // threadwork.Release makes this same call on its access_token and URI blocks before
            // deleting them.
            Module1.aag(_0, true, 0);
        }

    }
}
