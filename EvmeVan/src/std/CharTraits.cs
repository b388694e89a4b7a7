/*
 * Marker for a native C++ class that has no fields. Its CopyConstruct has nothing to copy.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
namespace std
{
    [NativeCppClass, MiscellaneousBits(64), DebugInfoInPDB]
    internal struct CharTraits
    {
        [SpecialName]
        public unsafe static void CopyConstruct(CharTraits* target, CharTraits* source)
        {
        }
    }
}
