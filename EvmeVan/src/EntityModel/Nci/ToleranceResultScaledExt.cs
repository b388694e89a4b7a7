/*
 * Holds a private copy of a native tolerance result and decodes it by fixed byte offsets. The
 * constructor copies 352 bytes from the caller's struct into a block from Module1.@new, and every
 * getter reads a double, int or byte at a set offset in that copy. The index methods turn an id in
 * the 1000 or 2000 range into an index from 0 to 11. That index either picks one of twelve
 * consecutive averaged doubles or tests one bit in the over/under flag bytes. The stroke variants
 * shift 2000-range ids by 8 unless extended mode is on.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using EvmeVan.Utilities.Nci;

namespace EvmeVan.EntityModel.Nci
{
    public class ToleranceResultScaledExt : IDisposable
    {
        private unsafe TToleranceResultScaledExt* _pNativeType;    // Tolerance result structure



        /// <summary> Constructor.</summary> 
        /// <remarks>Original declaration was <code>ToleranceResultScaledExt(TToleranceResultScaledExt*)</code>.</remarks> 
        public unsafe ToleranceResultScaledExt(TToleranceResultScaledExt* pNativeType)
        {
            // Allocates a separate block and copies 352 bytes from pNativeType into it. The caller
            // therefore keeps ownership of its own struct and may free it after construction.
            // pNativeType must point to at least 352 readable bytes.
            void* dest = (void*)Module1.@new(352u);
            _pNativeType = (TToleranceResultScaledExt*)dest;
            Module1.memcpy_s(dest, 352u, (void*)pNativeType, 352u);
        }

        /// <summary>
        /// Runs only when Dispose() was not called, since Dispose suppresses finalization; it frees
        /// the copy through FinalizeNativeType.
        /// </summary>
        ~ToleranceResultScaledExt()
        {
            Dispose(false);
        }



        private unsafe void DestroyNativeType()
        {
            TToleranceResultScaledExt* pNative = _pNativeType;
            if (pNative != null)
            {
                _pNativeType = null;
                Module1.delete((void*)pNative);
            }
        }

        private unsafe void FinalizeNativeType()
        {
            TToleranceResultScaledExt* pNative = _pNativeType;
            if (pNative != null)
            {
                _pNativeType = null;
                Module1.delete((void*)pNative);
            }
        }


        /// <summary>
        /// Reads the double at byte 216, well past the 56 to 151 run used by the averaged values
        /// and past WorkInt at 152.
        /// </summary>
        public unsafe double TolOffset
        {
            get
            {
                return (*(double*)((byte*)_pNativeType + 216));
            }
        }

        /// <summary>
        /// Reads the 32-bit int at byte 16 and reinterprets its bits as unsigned, so a stored -1
        /// comes back as 4294967295.
        /// </summary>
        public unsafe uint Summary
        {
            get
            {
                return ((uint)(*(int*)((byte*)_pNativeType + 16)));
            }
        }

        /// <summary>
        /// Reads the double at byte 152, directly after the last averaged value at byte 144.
        /// </summary>
        public unsafe double WorkInt
        {
            get
            {
                return (*(double*)((byte*)_pNativeType + 152));
            }
        }

        /// <summary>
        /// The four doubles at bytes 24 to 55 lie in the order PeakF, StoF, PeakS, FtoS. That
        /// differs from the order of the properties here, so check the offset rather than the
        /// position when editing one.
        /// </summary>
        public unsafe double PeakF
        {
            get
            {
                return (*(double*)((byte*)_pNativeType + 24));
            }
        }

        public unsafe double FtoS
        {
            get
            {
                return (*(double*)((byte*)_pNativeType + 48));
            }
        }

        public unsafe double PeakS
        {
            get
            {
                return (*(double*)((byte*)_pNativeType + 40));
            }
        }

        public unsafe double StoF
        {
            get
            {
                return (*(double*)((byte*)_pNativeType + 32));
            }
        }

        /// <summary>
        /// AvFtol1 to AvFtol8 are eight consecutive doubles at byte 56 + 8·(n−1), covering bytes 56
        /// to 119. AvStol1 to AvStol4 continue at bytes 120 to 151. The index methods below read
        /// this same run.
        /// </summary>
        public unsafe double AvFtol1
        {
            get
            {
                return (*(double*)((byte*)_pNativeType + 56));
            }
        }

        public unsafe double AvFtol2
        {
            get
            {
                return (*(double*)((byte*)_pNativeType + 64));
            }
        }

        public unsafe double AvFtol3
        {
            get
            {
                return (*(double*)((byte*)_pNativeType + 72));
            }
        }

        public unsafe double AvFtol4
        {
            get
            {
                return (*(double*)((byte*)_pNativeType + 80));
            }
        }

        public unsafe double AvFtol5
        {
            get
            {
                return (*(double*)((byte*)_pNativeType + 88));
            }
        }

        public unsafe double AvFtol6
        {
            get
            {
                return (*(double*)((byte*)_pNativeType + 96));
            }
        }

        public unsafe double AvFtol7
        {
            get
            {
                return (*(double*)((byte*)_pNativeType + 104));
            }
        }

        public unsafe double AvFtol8
        {
            get
            {
                return (*(double*)((byte*)_pNativeType + 112));
            }
        }

        public unsafe double AvStol1
        {
            get
            {
                return (*(double*)((byte*)_pNativeType + 120));
            }
        }

        public unsafe double AvStol2
        {
            get
            {
                return (*(double*)((byte*)_pNativeType + 128));
            }
        }

        public unsafe double AvStol3
        {
            get
            {
                return (*(double*)((byte*)_pNativeType + 136));
            }
        }

        public unsafe double AvStol4
        {
            get
            {
                return (*(double*)((byte*)_pNativeType + 144));
            }
        }

        /// <summary>
        /// The four bytes at 20 to 23 are bit masks with one bit per tolerance. FtolOver and
        /// FtolUnder supply eight bits for index 0 to 7. For StolOver and StolUnder, the overflow
        /// and underflow methods read only the low four bits, for index 8 to 11.
        /// </summary>
        public unsafe byte FtolOver
        {
            get
            {
                return (*(byte*)((byte*)_pNativeType + 20));
            }
        }

        public unsafe byte FtolUnder
        {
            get
            {
                return (*(byte*)((byte*)_pNativeType + 21));
            }
        }

        public unsafe byte StolOver
        {
            get
            {
                return (*(byte*)((byte*)_pNativeType + 22));
            }
        }

        public unsafe byte StolUnder
        {
            get
            {
                return (*(byte*)((byte*)_pNativeType + 23));
            }
        }



        /// <summary>
        /// Returns one of the twelve averaged doubles chosen by id, or 0.0 for an id that maps
        /// outside 0 to 11.
        /// </summary>
        public unsafe double GetForceToleranceAverageValue(int id)
        {
            unchecked
            {
                int num;
                // Ids from 2000 up are counted from 2000 and all others from 1000, so 1003 and
                // 2003 both select index 3. Ids below 1000 give a negative index and fall to the
                // default. Because the block is unchecked, a subtraction near int.MinValue wraps
                // instead of throwing, and the wrapped value lands far above 11, which also falls
                // to the default.
                if (id >= 2000)
                {
                    num = id - 2000;
                }
                else
                {
                    num = id - 1000;
                }

                // Index n returns the double at byte 56 + 8n: indexes 0 to 7 give AvFtol1 to
                // AvFtol8, and 8 to 11 give AvStol1 to AvStol4. For example, id 2010 becomes index
                // 10 and returns AvStol3 from byte 136.
                switch (num)
                {
                    case 0:
                        {
                            return (*(double*)((byte*)_pNativeType + 56));
                        }

                    case 1:
                        {
                            return (*(double*)((byte*)_pNativeType + 64));
                        }

                    case 2:
                        {
                            return (*(double*)((byte*)_pNativeType + 72));
                        }

                    case 3:
                        {
                            return (*(double*)((byte*)_pNativeType + 80));
                        }

                    case 4:
                        {
                            return (*(double*)((byte*)_pNativeType + 88));
                        }

                    case 5:
                        {
                            return (*(double*)((byte*)_pNativeType + 96));
                        }

                    case 6:
                        {
                            return (*(double*)((byte*)_pNativeType + 104));
                        }

                    case 7:
                        {
                            return (*(double*)((byte*)_pNativeType + 112));
                        }

                    case 8:
                        {
                            return (*(double*)((byte*)_pNativeType + 120));
                        }

                    case 9:
                        {
                            return (*(double*)((byte*)_pNativeType + 128));
                        }

                    case 10:
                        {
                            return (*(double*)((byte*)_pNativeType + 136));
                        }

                    case 11:
                        {
                            return (*(double*)((byte*)_pNativeType + 144));
                        }

                    // Any other index yields 0.0, which a caller cannot tell apart from a stored
                    // zero.
                    default:
                        {
                            return 0.0;
                        }
                }
            }
        }

        /// <summary>
        /// Uses the same offset table as GetForceToleranceAverageValue; only the mapping from id to
        /// index differs.
        /// </summary>
        public unsafe double GetStrokeToleranceIntersectionValue(int id, [MarshalAs(UnmanagedType.U1)] bool bExtendedMode)
        {
            unchecked
            {
                int num;
                if (id >= 2000)
                {
                    num = id - 2000;
                    // Without extended mode, a 2000-range id is shifted up by 8, so 2000 to 2003
                    // reach indexes 8 to 11 (AvStol1 to AvStol4), while 2004 or above exceeds 11
                    // and returns 0.0. In extended mode, 2000 maps to index 0 (AvFtol1). Ids below
                    // 2000 ignore the flag.
                    if (!bExtendedMode)
                    {
                        num = num + 8;
                    }
                }
                else
                {
                    num = id - 1000;
                }

                switch (num)
                {
                    case 0:
                        {
                            return (*(double*)((byte*)_pNativeType + 56));
                        }

                    case 1:
                        {
                            return (*(double*)((byte*)_pNativeType + 64));
                        }

                    case 2:
                        {
                            return (*(double*)((byte*)_pNativeType + 72));
                        }

                    case 3:
                        {
                            return (*(double*)((byte*)_pNativeType + 80));
                        }

                    case 4:
                        {
                            return (*(double*)((byte*)_pNativeType + 88));
                        }

                    case 5:
                        {
                            return (*(double*)((byte*)_pNativeType + 96));
                        }

                    case 6:
                        {
                            return (*(double*)((byte*)_pNativeType + 104));
                        }

                    case 7:
                        {
                            return (*(double*)((byte*)_pNativeType + 112));
                        }

                    case 8:
                        {
                            return (*(double*)((byte*)_pNativeType + 120));
                        }

                    case 9:
                        {
                            return (*(double*)((byte*)_pNativeType + 128));
                        }

                    case 10:
                        {
                            return (*(double*)((byte*)_pNativeType + 136));
                        }

                    case 11:
                        {
                            return (*(double*)((byte*)_pNativeType + 144));
                        }

                    default:
                        {
                            return 0.0;
                        }
                }
            }
        }

        /// <summary>
        /// Maps id to an index exactly as GetForceToleranceAverageValue does, then tests one bit.
        /// Indexes 0 to 7 are bits 0 to 7 of FtolOver at byte 20, and indexes 8 to 11 are bits 0 to
        /// 3 of StolOver at byte 22. If FtolOver holds 5 (binary 101), ids 1000 and 1002 report
        /// true and 1001 reports false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetForceToleranceOverflow(int id)
        {
            unchecked
            {
                int num;

                if (id >= 2000)
                {
                    num = id - 2000;
                }
                else
                {
                    num = id - 1000;
                }

                switch (num)
                {
                    // Each case masks its bit and shifts it down to 0 or 1 before comparing, so
                    // the result is true exactly when that bit is set.
                    case 0:
                        {
                            return ((byte)(*(byte*)((byte*)_pNativeType + 20) & 1) != 0);
                        }

                    case 1:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 20) & 2) >> 1) != 0);
                        }

                    case 2:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 20) & 4) >> 2) != 0);
                        }

                    case 3:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 20) & 8) >> 3) != 0);
                        }

                    case 4:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 20) & 16) >> 4) != 0);
                        }

                    case 5:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 20) & 32) >> 5) != 0);
                        }

                    case 6:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 20) & 64) >> 6) != 0);
                        }

                    case 7:
                        {
                            return (((byte)(*(byte*)((byte*)_pNativeType + 20) & 128) >> 7) != 0);
                        }

                    case 8:
                        {
                            return ((byte)(*(byte*)((byte*)_pNativeType + 22) & 1) != 0);
                        }

                    case 9:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 22) & 2) >> 1) != 0);
                        }

                    case 10:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 22) & 4) >> 2) != 0);
                        }

                    case 11:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 22) & 8) >> 3) != 0);
                        }

                    default:
                        {
                            return false;
                        }
                }
            }
        }

        /// <summary>
        /// Tests the same bits as GetForceToleranceOverflow but with the stroke mapping. With
        /// bExtendedMode false, id 2001 becomes index 9 and tests bit 1 of StolOver at byte 22;
        /// with it true, the same id tests bit 1 of byte 20.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetStrokeToleranceOverflow(int id, [MarshalAs(UnmanagedType.U1)] bool bExtendedMode)
        {
            unchecked
            {
                int num;
                if (id >= 2000)
                {
                    num = id - 2000;
                    if (!bExtendedMode)
                    {
                        num = num + 8;
                    }
                }
                else
                {
                    num = id - 1000;
                }

                switch (num)
                {
                    case 0:
                        {
                            return ((byte)(*(byte*)((byte*)_pNativeType + 20) & 1) != 0);
                        }

                    case 1:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 20) & 2) >> 1) != 0);
                        }

                    case 2:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 20) & 4) >> 2) != 0);
                        }

                    case 3:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 20) & 8) >> 3) != 0);
                        }

                    case 4:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 20) & 16) >> 4) != 0);
                        }

                    case 5:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 20) & 32) >> 5) != 0);
                        }

                    case 6:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 20) & 64) >> 6) != 0);
                        }

                    case 7:
                        {
                            return (((byte)(*(byte*)((byte*)_pNativeType + 20) & 128) >> 7) != 0);
                        }

                    case 8:
                        {
                            return ((byte)(*(byte*)((byte*)_pNativeType + 22) & 1) != 0);
                        }

                    case 9:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 22) & 2) >> 1) != 0);
                        }

                    case 10:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 22) & 4) >> 2) != 0);
                        }

                    case 11:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 22) & 8) >> 3) != 0);
                        }

                    default:
                        {
                            return false;
                        }
                }
            }
        }

        /// <summary>
        /// Mirrors GetForceToleranceOverflow but reads FtolUnder at byte 21 for indexes 0 to 7 and
        /// StolUnder at byte 23 for indexes 8 to 11. For example, id 1007 tests bit 7 of byte 21,
        /// and out-of-range ids return false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetForceToleranceUnderflow(int id)
        {
            unchecked
            {
                int num;

                if (id >= 2000)
                {
                    num = id - 2000;
                }
                else
                {
                    num = id - 1000;
                }

                switch (num)
                {
                    case 0:
                        {
                            return ((byte)(*(byte*)((byte*)_pNativeType + 21) & 1) != 0);
                        }

                    case 1:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 21) & 2) >> 1) != 0);
                        }

                    case 2:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 21) & 4) >> 2) != 0);
                        }

                    case 3:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 21) & 8) >> 3) != 0);
                        }

                    case 4:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 21) & 16) >> 4) != 0);
                        }

                    case 5:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 21) & 32) >> 5) != 0);
                        }

                    case 6:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 21) & 64) >> 6) != 0);
                        }

                    case 7:
                        {
                            return (((byte)(*(byte*)((byte*)_pNativeType + 21) & 128) >> 7) != 0);
                        }

                    case 8:
                        {
                            return ((byte)(*(byte*)((byte*)_pNativeType + 23) & 1) != 0);
                        }

                    case 9:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 23) & 2) >> 1) != 0);
                        }

                    case 10:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 23) & 4) >> 2) != 0);
                        }

                    case 11:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 23) & 8) >> 3) != 0);
                        }

                    default:
                        {
                            return false;
                        }
                }
            }
        }

        /// <summary>
        /// Applies the stroke mapping to the underflow bytes. In extended mode, id 2002 is index 2
        /// and tests bit 2 of byte 21. Without extended mode, 2002 becomes index 10 and tests bit 2
        /// of byte 23.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetStrokeToleranceUnderflow(int id, [MarshalAs(UnmanagedType.U1)] bool bExtendedMode)
        {
            unchecked
            {
                int num;
                if (id >= 2000)
                {
                    num = id - 2000;
                    if (!bExtendedMode)
                    {
                        num = num + 8;
                    }
                }
                else
                {
                    num = id - 1000;
                }

                switch (num)
                {
                    case 0:
                        {
                            return ((byte)(*(byte*)((byte*)_pNativeType + 21) & 1) != 0);
                        }

                    case 1:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 21) & 2) >> 1) != 0);
                        }

                    case 2:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 21) & 4) >> 2) != 0);
                        }

                    case 3:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 21) & 8) >> 3) != 0);
                        }

                    case 4:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 21) & 16) >> 4) != 0);
                        }

                    case 5:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 21) & 32) >> 5) != 0);
                        }

                    case 6:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 21) & 64) >> 6) != 0);
                        }

                    case 7:
                        {
                            return (((byte)(*(byte*)((byte*)_pNativeType + 21) & 128) >> 7) != 0);
                        }

                    case 8:
                        {
                            return ((byte)(*(byte*)((byte*)_pNativeType + 23) & 1) != 0);
                        }

                    case 9:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 23) & 2) >> 1) != 0);
                        }

                    case 10:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 23) & 4) >> 2) != 0);
                        }

                    case 11:
                        {
                            return ((byte)((byte)(*(byte*)((byte*)_pNativeType + 23) & 8) >> 3) != 0);
                        }

                    default:
                        {
                            return false;
                        }
                }
            }
        }

        /// <summary>
        /// Returns this object's copy, not the pointer given to the constructor. Writes through it
        /// change what every getter reads, and it is null after Dispose.
        /// </summary>
        public unsafe TToleranceResultScaledExt* NativeTypePtr()
        {
            return (TToleranceResultScaledExt*)_pNativeType;
        }


        /// <summary>
        /// Both branches free the block through Module1.delete and null the field first, so a
        /// second Dispose call finds null and does nothing.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                TToleranceResultScaledExt* pNative = _pNativeType;
                if (pNative != null)
                {
                    _pNativeType = null;
                    Module1.delete((void*)pNative);
                }
            }
            else
            {
                FinalizeNativeType();
            }
        }

        /// <summary>
        /// Frees the copy right away; GC.SuppressFinalize then stops the finalizer from running for
        /// this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize((object)this);
        }
    }
}
