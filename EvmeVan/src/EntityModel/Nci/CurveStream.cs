//--- Modul für Klasse CurveStream --- Start

using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.IO;

namespace EvmeVan.EntityModel.Nci
{
    // Allgemeine Ablage für Messkurven (auch bisher p.EHT klassisch)
	public class CurveStream : IDisposable
	{
        /// <summary>
        /// A native block of _nNativeBufferSizeInBytes bytes taken from Module1.@new and owned by
        /// this instance. It is released through Module1.delete and then nulled, either on Dispose
        /// or when the guard is finalized.
        /// </summary>
        private unsafe Byte* _pNativeBuffer;
        private int _nNativeBufferSizeInBytes;

        private string _fileName;
        private string _id;
        private ValueType _creationTime;
        /// <summary>
        /// CurveStream declares no finalizer of its own. This guard object's finalizer calls
        /// Dispose(false), so the buffer is still released when Dispose is never called.
        /// </summary>
        private FinalizeGuard _finalizeGuard;

        public unsafe CurveStream(int sizeInBytes)
        {
            // The buffer is allocated here but not written. Its content comes from callers that
            // write through NativeBufferPtr.
            _pNativeBuffer = (Byte*) Module1.@new((UInt32) sizeInBytes);
            _nNativeBufferSizeInBytes = sizeInBytes;

            // This default name holds until FileName is assigned. Id and CreationTime stay null
            // until they are set.
            _fileName = "CurveFile.crv";
            _finalizeGuard = new FinalizeGuard(this);
        }

        // Deklaration des Destruktors
        private unsafe void Destructor()
        {
            Byte* Val = _pNativeBuffer;
            if (Val != null) {
                Module1.delete(Val);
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

		public int SizeInBytes 
        {
            get
            {
                return _nNativeBufferSizeInBytes;
            }
        }

        public string FileName 
        {
            get
            {
                return _fileName;
            }
            set
            {
                // Only the last path segment is kept. For example, "curves/run1.crv" is stored as
                // "run1.crv".
                _fileName = Path.GetFileName(value);
            }
        }

        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public ValueType CreationTime
        {
            get
            {
                return _creationTime;
            }
            set
            {
                _creationTime = value;
            }
        }

        public unsafe Byte[] ExtractBinaryContent()
        {
            int index;
            // Makes a managed byte-for-byte copy of the whole buffer. For a size of 4, bytes 0 to
            // 3 are copied; for a size of 0, an empty array is returned.
            int size = _nNativeBufferSizeInBytes;
            byte[] buffer = new byte[size];
            index = 0;
            if (0 < size) {
                do {
                    buffer[index] = *(Byte*)((nint)((IntPtr)_pNativeBuffer) + index);
                    index += 1;
                }
                while (index < size);
            }
            return buffer;
        }

        // Verbesserungsvorschlag: Off , Möglicher Grund: Native Puffer unter Verantwortung der gekapselten App
		public unsafe Byte* NativeBufferPtr() 
        {
            // Callers write curve data through this pointer. It stays valid only until Dispose
            // frees the buffer.
            return _pNativeBuffer;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both paths free the buffer and null the pointer, so any later call finds null and
            // frees nothing.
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

        // Gibt den nativen Puffer frei, wenn Dispose nicht aufgerufen wurde
        private sealed class FinalizeGuard
        {
            private readonly CurveStream _owner;

            public FinalizeGuard(CurveStream owner)
            {
                _owner = owner;
            }

            ~FinalizeGuard()
            {
                // After an explicit Dispose the pointer is already null, so this call releases
                // nothing. GC.SuppressFinalize(this) in Dispose does not cover the guard object.
                _owner.Dispose(false);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Frees the native buffer at once instead of waiting for the guard's finalizer.
            GC.SuppressFinalize(this);
        }
    }
}

//--- Modul für Klasse CurveStream --- End
