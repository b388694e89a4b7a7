/*
 * Owns one unmanaged TMapDrv block obtained from Module1.@new. It exposes that block in two ways:
 * as a raw pointer, and as MaxDriveCount DrvPara wrappers built over fixed-stride records inside
 * it. Dispose and the finalizer both release the block through Module1.delete. The field is nulled
 * before the delete, so a second release does nothing and NativeTypePtr then returns null.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using EvmeVan.Utilities.Nci;

namespace EvmeVan.EntityModel.Nci
{
    public class MapDrv : IDisposable
    {
        private unsafe TMapDrv* _pNativeType;    // Drive parameters



        /// <summary> Constructor.</summary>
        public unsafe MapDrv()
        {
            _pNativeType = (TMapDrv*)Module1.@new(2372u);
        }

        ~MapDrv()
        {
            Dispose(false);
        }


        private unsafe void DestroyNativeType()
        {
            TMapDrv* pNative = _pNativeType;
            if (pNative != null)
            {
                _pNativeType = null;
                Module1.delete((void*)pNative);
            }
        }

        private unsafe void FinalizeNativeType()
        {
            TMapDrv* pNative = _pNativeType;
            if (pNative != null)
            {
                _pNativeType = null;
                Module1.delete((void*)pNative);
            }
        }

        /// <summary>
        /// Builds six wrappers over records that start 4 bytes into the block and lie 328 bytes
        /// apart. oldIndex runs 0, 328, …, 1640 and the loop stops once it reaches 1968, so the
        /// sixth entry points at byte 1644. The six iterations match MaxDriveCount, which sizes the
        /// array.
        /// </summary>
        public unsafe DrvPara[] ExtractDrvParameters()
        {
            DrvPara[] result = new DrvPara[MaxDriveCount];

            int newIndex = 0;
            int oldIndex = 0;
            
            do
            {
                DrvPara drvPara = new DrvPara((TDrvPara*)((byte*)_pNativeType + oldIndex + 4));

                result[newIndex] = drvPara;
                newIndex = checked(newIndex + 1);
                oldIndex = checked(oldIndex + 328);
            
            } while (oldIndex < 1968);

            return result;
        }

        public static int MaxDriveCount
        {
            get
            {
                return 6;
            }
        }

        /// <summary>
        /// The block stays owned by this object, so the pointer must not be used after Dispose has
        /// freed it.
        /// </summary>
        public unsafe TMapDrv* NativeTypePtr()
        {
            return (TMapDrv*)_pNativeType;
        }


        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                TMapDrv* pNative = _pNativeType;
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
        /// Frees the block right away; GC.SuppressFinalize then keeps the finalizer from running
        /// for an object already released.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize((object)this);
        }
    }
}
