using System.Runtime.InteropServices;
using std;
using d;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
namespace d
{
    /// <summary>
    /// Opaque pointer-sized native type; Size 8 must match it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
    internal struct LanguageSupport
    {
        private unsafe long _new;
    }
}
