/*
 * Wraps a 1024-byte native block from NativeModule.@new that holds four character fields, 256
 * bytes apart. Ident1 to Ident4 read them as managed strings from offsets 0, 256, 512 and 768.
 * Each getter builds a StringConvA over its field, takes the string from ManagedType, and disposes
 * the converter straight away. No setters exist, so the content changes only through the pointer
 * that NativeTypePtr returns, which stays owned by this instance until Dispose or the finalizer
 * passes it to NativeModule.delete.
 */
using EvmeVan.Utilities.Nci;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace EvmeVan.EntityModel.Nci
{
    public class WorkpieceIds : IDisposable
    {
        private unsafe TWorkpieceIds* _pNativeType;
        /// <summary>
        /// The block is not cleared, so content must be written through NativeTypePtr before any
        /// Ident getter is read.
        /// </summary>
        public unsafe WorkpieceIds()
        {
            this._pNativeType = (TWorkpieceIds*)NativeModule.@new(1024u);
        }
        private unsafe void ReleaseNative()
        {
            TWorkpieceIds* pNativeType = this._pNativeType;
            if (pNativeType != null)
            {
                NativeModule.delete((void*)pNativeType);
                this._pNativeType = null;
            }
        }
        private unsafe void FinalizeNative()
        {
            TWorkpieceIds* pNativeType = this._pNativeType;
            if (pNativeType != null)
            {
                NativeModule.delete((void*)pNativeType);
                this._pNativeType = null;
            }
        }
        public unsafe string Ident1
        {
            get
            {
                // The using block disposes the converter as soon as ManagedType has returned, so
                // no converter outlives the getter call.
                using (StringConvA stringConv = new StringConvA((sbyte*)this._pNativeType))
                {
                    return stringConv.ManagedType();
                }
            }
        }
        public unsafe string Ident2
        {
            get
            {
                // Fields sit at 256-byte steps: Ident2 starts at 256, Ident3 at 512 and Ident4 at
                // 768.
                using (StringConvA stringConv = new StringConvA((sbyte*)((byte*)this._pNativeType + 256)))
                {
                    return stringConv.ManagedType();
                }
            }
        }
        public unsafe string Ident3
        {
            get
            {
                using (StringConvA stringConv = new StringConvA((sbyte*)((byte*)this._pNativeType + 512)))
                {
                    return stringConv.ManagedType();
                }
            }
        }
        public unsafe string Ident4
        {
            get
            {
                using (StringConvA stringConv = new StringConvA((sbyte*)((byte*)this._pNativeType + 768)))
                {
                    return stringConv.ManagedType();
                }
            }
        }
        public unsafe TWorkpieceIds* NativeTypePtr()
        {
            return this._pNativeType;
        }
        /// <summary>
        /// A non-null block goes to NativeModule.delete and the field is nulled, so a repeated call
        /// or the finalizer frees nothing twice.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                TWorkpieceIds* pNativeType = this._pNativeType;
                if (pNativeType != null)
                {
                    NativeModule.delete((void*)pNativeType);
                    this._pNativeType = null;
                    return;
                }
            }
            else
            {
                this.FinalizeNative();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        ~WorkpieceIds()
        {
            this.Dispose(false);
        }
    }
}
