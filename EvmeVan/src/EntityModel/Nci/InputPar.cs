/*
 * Wraps one 80-byte native parameter record allocated with NativeModule.@new and exposes parts of
 * it as properties: a double at offset 0 and ints at offsets 8 and 12. The getters and setters
 * read and write the native memory in place, so the record stays the single copy of the values. A
 * new instance either starts zeroed or copies an existing record, and it owns its own allocation.
 * Dispose, or the finalizer if Dispose was never called, hands that allocation to
 * NativeModule.delete once and nulls the pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace EvmeVan.EntityModel.Nci
{
    public class InputPar : IDisposable
    {
        private unsafe TInputPar* _pNativeType;
        /// <summary>
        /// Clears all 80 bytes one by one, so an unset parameter reads 0.0 for CurrentValue and 0
        /// for both ints.
        /// </summary>
        public unsafe InputPar()
        {
            void* pMemory = NativeModule.@new(80u);
            this._pNativeType = (TInputPar*)pMemory;
            for (int i = 0; i < 80; i++)
            {
                ((byte*)pMemory)[i] = 0;
            }
        }
        /// <summary>
        /// Copies all 80 bytes out of pNativeType, so pNativeType must point at a full record.
        /// Later writes through this wrapper change only the copy, never the source.
        /// </summary>
        public unsafe InputPar(TInputPar* pNativeType)
        {
            void* pMemory = NativeModule.@new(80u);
            this._pNativeType = (TInputPar*)pMemory;
            NativeModule.memcpy_s(pMemory, 80u, (void*)pNativeType, 80u);
        }
        private unsafe void ReleaseNative()
        {
            TInputPar* pNativeType = this._pNativeType;
            if (pNativeType != null)
            {
                NativeModule.delete((void*)pNativeType);
                this._pNativeType = null;
            }
        }
        private unsafe void FinalizeNative()
        {
            TInputPar* pNativeType = this._pNativeType;
            if (pNativeType != null)
            {
                NativeModule.delete((void*)pNativeType);
                this._pNativeType = null;
            }
        }
        /// <summary>
        /// None of these accessors check _pNativeType for null, so using any of them after Dispose
        /// dereferences a null pointer.
        /// </summary>
        public unsafe int ParamID
        {
            get
            {
                return *(int*)((byte*)this._pNativeType + 8);
            }
            set
            {
                *(int*)((byte*)this._pNativeType + 8) = value;
            }
        }
        public unsafe double CurrentValue
        {
            get
            {
                return *(double*)this._pNativeType;
            }
            set
            {
                *(double*)this._pNativeType = value;
            }
        }
        public unsafe int ChoiceIndex_Negativ
        {
            get
            {
                return *(int*)((byte*)this._pNativeType + 12);
            }
            set
            {
                *(int*)((byte*)this._pNativeType + 12) = value;
            }
        }
        /// <summary>
        /// The returned pointer still belongs to this instance, and it becomes dangling once
        /// Dispose or the finalizer has run.
        /// </summary>
        public unsafe TInputPar* NativeTypePtr()
        {
            return this._pNativeType;
        }
        /// <summary>
        /// With disposing true the record is freed inline, and with false FinalizeNative does the
        /// same. Nulling the field afterwards turns any repeated call into a no-op.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                TInputPar* pNativeType = this._pNativeType;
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
        ~InputPar()
        {
            this.Dispose(false);
        }
    }
}
