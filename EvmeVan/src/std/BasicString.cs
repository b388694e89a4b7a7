/*
 * Managed layout for a 28-byte native C++ class, marked NativeCppClass, with helpers that
 * copy-construct and destroy it through raw offsets. Both helpers put the object into the same
 * reset state: the int at +20 is 7, the int at +16 is 0, and the first two bytes are 0.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [NativeCppClass, UnsafeValueType, MiscellaneousBits(64), DebugInfoInPDB]
    internal struct BasicString
    {
        /// <summary>
        /// CopyConstruct first puts target into the reset state, then passes target and source to
        /// NativeModule.mb along with the values 0 and uint.MaxValue.
        /// </summary>
        [SpecialName]
        public unsafe static void CopyConstruct(BasicString* target, BasicString* source)
        {
            *(int*)((byte*)target + 20) = 7;
            *(int*)((byte*)target + 16) = 0;
            *(short*)target = 0;
            NativeModule.mb(target, source, 0u, uint.MaxValue);
        }
        [SpecialName]
        public unsafe static void Destruct(BasicString* target)
        {
            // Destruct frees the pointer held in the first four bytes only when the int at +20 is
            // 8 or more. After the reset to 7, a second Destruct frees nothing.
            if (8u <= (uint)(*(int*)((byte*)target + 20)))
            {
                NativeModule.delete((void*)(*(int*)target));
            }
            *(int*)((byte*)target + 20) = 7;
            *(int*)((byte*)target + 16) = 0;
            *(short*)target = 0;
        }
    }
}
