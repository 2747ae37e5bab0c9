/*
 * Declares NativeCopyBlock in namespace std, a native-typed struct with a static Assign over two
 * pointers.
 */
using std;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
namespace std
{
    [NativeCppClass]
    internal struct NativeCopyBlock
    {
        [SpecialName]
        public unsafe static void Assign(NativeCopyBlock* _0, NativeCopyBlock* _1)
        {
        }
    }
}
