/*
 * Owns one unmanaged tSPSData block from Module1.@new and hands it out as a raw pointer. The block
 * is freed once through Module1.delete, from either Dispose or the finalizer. Nulling the field
 * before the delete makes any repeat release do nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using EvmeVan.Utilities.Nci;



namespace EvmeVan.EntityModel.Nci
{
    public class SPSData : IDisposable
    {
        private unsafe tSPSData* _pNativeType;
    

        /// <summary> Constructor. </summary> 
        public unsafe SPSData()
        {
            _pNativeType = (tSPSData*)Module1.@new(13680u);
        }

        ~SPSData()
        {
            Dispose(false);
        }



        private unsafe void DestroyNativeType()
        {
            tSPSData* pNative = _pNativeType;
            if (pNative != null)
            {
                _pNativeType = null;
                Module1.delete((void*)pNative);
            }
        }

        private unsafe void FinalizeNativeType()
        {
            tSPSData* pNative = _pNativeType;
            if (pNative != null)
            {
                _pNativeType = null;
                Module1.delete((void*)pNative); 
            }
        }


        /// <summary>
        /// Returns the same constant that the constructor passes to Module1.@new, and does not read
        /// the block.
        /// </summary>
        public int Size
        {
            get
            {
                return 13680;
            }
        }



        /// <summary>
        /// Returns null once Dispose or the finalizer has run; the block itself stays owned by this
        /// object.
        /// </summary>
        public unsafe tSPSData* NativeTypePtr()
        {
            return (tSPSData*)_pNativeType;
        }


        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                tSPSData* pNative = _pNativeType;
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
        /// GC.SuppressFinalize after the release keeps the finalizer from running for an object
        /// already disposed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize((object)this);
        }
    }
}
