//--- Modul für Klasse DatasetPackageStream --- Start

using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace EvmeVan.EntityModel.Nci
{
    // Speicher für einen serial lesbare Datensatzstrom
	public class DatasetPackageStream : IDisposable
	{
        private unsafe Byte* _pNativeBuffer;
        private int _currentSize;
        /// <summary>
        /// 102400 bytes, which is 100 × 1024. It equals the constant the constructor allocates, so
        /// the two must be changed together.
        /// </summary>
        private static int _maxSize = 102400;
        private readonly FinalizeGuard _finalizeGuard;

        // Ruft beim Finalisieren Dispose(false) des Besitzers auf
        private sealed class FinalizeGuard
        {
            private readonly DatasetPackageStream _owner;
            public FinalizeGuard(DatasetPackageStream owner) { _owner = owner; }
            /// <summary>
            /// Runs when the owner is collected without Dispose. Dispose suppresses only the owner,
            /// so this finalizer still runs later and finds a null pointer.
            /// </summary>
            ~FinalizeGuard() { _owner.Dispose(false); }
        }
        
        public unsafe DatasetPackageStream()
        {
            // The buffer has a fixed size no matter what it will hold. No bytes count as used
            // until CurrentSize is set.
            _pNativeBuffer = (Byte*) Module1.@new(102400u);
            _currentSize = 0;
            _finalizeGuard = new FinalizeGuard(this);
        }

        // Deklaration des Destruktors
        private unsafe void Destructor()
        {
            Byte* val = _pNativeBuffer;
            if (val != null) {
                Module1.delete(val);
                _pNativeBuffer = null;
            }
        }
        
        private unsafe void Finalize()
        {
            Byte* val = _pNativeBuffer;
            if (val != null) {
                Module1.delete(val);
                _pNativeBuffer = null;
            }
        }

        public int MaxSize {
            get
            {
                return _maxSize;
            }
        }

        public int CurrentSize
        {
            get
            {
                return _currentSize;
            }
            // CurrentSize records how many bytes of the buffer are in use. The setter takes the
            // value as given.
            set
            {
                _currentSize = value;
            }
        }
        
        // Verbesserungsvorschlag: Off , Möglicher Grund: Native Puffer unter Verantwortung der gekapselten App
        public unsafe Byte* NativeBufferPtr() 
        {
            // Callers fill the buffer through this pointer. It becomes invalid once Dispose has
            // run.
            return _pNativeBuffer;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) 
        {
            // Each branch frees the buffer once and nulls the pointer, so a repeated Dispose does
            // nothing.
            if (disposing) {
                Byte* val = _pNativeBuffer;
                if (val != null) {
                    Module1.delete(val);
                    _pNativeBuffer = null;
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
        }
	}
}

//--- Modul für Klasse DatasetPackageStream --- End
