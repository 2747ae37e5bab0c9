/*
 * Declares LanguageSupport in CrtImplementationDetails as an 8-byte native layout holding a single
 * 64-bit field.
 */
using System.Runtime.InteropServices;
using std;
using CrtImplementationDetails;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
namespace CrtImplementationDetails
{
    [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
    internal struct LanguageSupport
    {
        private unsafe long _new;
    }
}
