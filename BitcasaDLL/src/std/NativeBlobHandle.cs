/*
 * Declares NativeBlobHandle, a 32-byte native layout whose ReleaseBlob passes a pointer to
 * Module1.ajo.
 */
using System.Runtime.InteropServices;
using std;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
namespace std
{
    [NativeCppClass, UnsafeValueType, StructLayout(LayoutKind.Sequential, Size = 0x20)]
    public struct NativeBlobHandle
    {
        private long _Bx;
        [SpecialName]
        public unsafe static void ReleaseBlob(NativeBlobHandle* _0)
        {
            // The pointer is passed through unchecked, together with the fixed arguments true and
            // 0.
            Module1.ajo(_0, true, 0);
        }

    }
}
