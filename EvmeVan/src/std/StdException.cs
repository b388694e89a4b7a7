/*
 * Layout for a 16-byte native C++ class. Its CopyConstruct leaves every byte of target as it was.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass, MiscellaneousBits(64), DebugInfoInPDB]
    internal struct StdException
    {
        [SpecialName]
        public unsafe static void CopyConstruct(StdException* target, StdException* source)
        {
        }
    }
}
