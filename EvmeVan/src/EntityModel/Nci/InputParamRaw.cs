//--- Module für Klasse InputParamRaw --- Start

using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace EvmeVan.EntityModel.Nci
{
	public class InputParamRaw : IDisposable
	{
        /// <summary>
        /// A private 28-byte copy read as a packed layout: an int Number at offset 0, a double
        /// Scale at 4, a double CurrentValue at 16 and an int CurrentChoice at 24. Bytes 12 to 15
        /// are read by no getter here.
        /// </summary>
        private unsafe TInputParamRaw* _pNativeType;

        private readonly FinalizeGuard _finalizeGuard;

        private sealed class FinalizeGuard
        {
            private readonly InputParamRaw _owner;

            public FinalizeGuard(InputParamRaw owner)
            {
                _owner = owner;
            }

            ~FinalizeGuard()
            {
                _owner.Dispose(false);
            }
        }

        public unsafe InputParamRaw(TInputParamRaw* pNativeType)
        {
            // Exactly 28 bytes are copied from the caller's record. Later changes to that record
            // are not seen by this wrapper.
            _pNativeType = (TInputParamRaw*) Module1.@new(28u);
            Module1.memcpy_s((void*) _pNativeType, 28u, (void*) pNativeType, 28u);
            _finalizeGuard = new FinalizeGuard(this);
        }

        // Deklaration des Destruktors
        private unsafe void Destructor()
        {
            TInputParamRaw* val = _pNativeType;
            if (val != null) {
                Module1.delete(val);
                _pNativeType = null;
            }
        }

        private unsafe void Finalize()
        {
            TInputParamRaw* val = _pNativeType;
            if (val != null) {
                Module1.delete(val);
                _pNativeType = null;
            }
        }

        /// <summary>
        /// Every getter dereferences _pNativeType, so each one needs an instance that has not been
        /// disposed.
        /// </summary>
        public unsafe int Number 
        {
            get
            {
                return *((int*) _pNativeType);
            }
        }

        public unsafe double CurrentValue
        {
            get
            {
                return *((double*) ((nint) _pNativeType + 0x10));
            }
        }

        public unsafe double Scale
        {
            get
            {
                return *((double*) ((nint) _pNativeType + 4));
            }
        }

        public unsafe int CurrentChoice
        {
            get
            {
                return *((int*) ((nint) _pNativeType + 0x18));
            }
        }

        // Verbesserungsvorschlag: Off , Möglicher Grund: Native Puffer unter Verantwortung der gekapselten App
        public unsafe TInputParamRaw* NativeTypePtr()
        {
            // This pointer is valid only until Dispose frees the copy.
            return _pNativeType;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both paths free the copy and null the pointer, so disposing twice frees it once.
            if (disposing) {
                TInputParamRaw* val = _pNativeType;
                if (val != null) {
                    Module1.delete(val);
                    _pNativeType = null;
                }
            }
            else {
                Finalize();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            // Suppressing the guard as well keeps its finalizer from calling Dispose(false) after
            // an explicit Dispose.
            GC.SuppressFinalize(_finalizeGuard);
        }
	}
}

//--- Module für Klasse InputParamRaw --- End
