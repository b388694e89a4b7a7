/*
 * Keeps a tolerance file as one native block of sizeInBytes bytes. The first constructor only
 * takes the block that Module1.pg returns; the second also copies that many bytes in from the
 * caller's buffer. The getters read two doubles from the block. ExtractTolerances slices the block
 * into separate ToleranceRect copies, and ExtractBinaryContent returns the raw bytes. Dispose or
 * the finalizer passes the block to Module1.pi once and then nulls the pointer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using EvmeVan.Utilities.Nci;

namespace EvmeVan.EntityModel.Nci
{
    public class ToleranceStream : IDisposable
    {
        private unsafe NativeToleranceStream* _pNativeBuffer;    // stream as native buffer
        /// <summary>
        /// Every read and copy in this class is bounded by this value and not by any size stored in
        /// the data.
        /// </summary>
        private int _nNativeBufferSizeInBytes;                   // total size of the buffer
        private String _fileName;                                // tolerance file name



        /// <summary> Constructor.</summary>
        /// <remarks>Original declaration was <code>ToleranceStream(int)</code>.</remarks> 
        public unsafe ToleranceStream(int sizeInBytes)
        {
            _pNativeBuffer = (NativeToleranceStream*)Module1.pg((uint)sizeInBytes);
            _nNativeBufferSizeInBytes = (int)sizeInBytes;
            // This default name holds until FileName is assigned.
            _fileName = "ToleranceFile.tol";
        }
               
        /// <summary> Constructor.</summary>
        /// <remarks>Original declaration was <code>ToleranceStream(NativeToleranceStream*, int)</code>.</remarks> 
        public unsafe ToleranceStream(NativeToleranceStream* pNativeBuffer, int sizeInBytes)
        {
            void* dest = (void*)Module1.pg((uint)sizeInBytes);
            _pNativeBuffer = (NativeToleranceStream*)dest;
            // Exactly sizeInBytes bytes are copied, so the caller's buffer must hold at least that
            // many.
            Module1.memcpy_s(dest, (uint)sizeInBytes, (void*)pNativeBuffer, (uint)sizeInBytes);
            _nNativeBufferSizeInBytes = (int)sizeInBytes;
            _fileName = "ToleranceFile.tol";
        }

        ~ToleranceStream()
        {
            Dispose(false);
        }



        private unsafe void DestroyNativeBuffer()
        {
            NativeToleranceStream* pNative = _pNativeBuffer;
            if (pNative != null)
            {
                _pNativeBuffer = null;
                Module1.pi((void*)pNative);
            }
        }

        private unsafe void FinalizeNativeBuffer()
        {
            NativeToleranceStream* pNative = _pNativeBuffer;
            if (pNative != null)
            {
                _pNativeBuffer = null;
                Module1.pi((void*)pNative);
            }
        }



        public unsafe string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                // Only the file name is kept. For example, "data/part.tol" is stored as
                // "part.tol".
                _fileName = System.IO.Path.GetFileName(value);
            }
        }

        public unsafe double ResMdeStroke
        {
            get
            {
                // There is no size check here, so this getter needs at least 16 bytes in the
                // buffer and NewtonsPerLogUnit needs 24.
                return *(double*)((byte*)_pNativeBuffer + 8);
            }
        }

        public unsafe double NewtonsPerLogUnit
        {
            get
            {
                return *(double*)((byte*)_pNativeBuffer + 16);
            }
        }



        public unsafe byte[] ExtractBinaryContent()
        {
            byte[] result;

            int size = (int)_nNativeBufferSizeInBytes;
            // Makes a managed byte-for-byte copy of the whole block. A size of 0 gives an empty
            // array.
            result = new byte[size];
            int index = 0;

            if (0 < size)
            {
                do
                {
                    result[index] = ((byte*)_pNativeBuffer)[index];
                    index = checked(index + 1);
                } while (index < size);
            }

            return result;
        }


        public unsafe byte[] ExtractBinaryContent_NT(ToleranceRect[] toleranceRects)
        {
            byte[] result;

            // The buffer is copied in the same way as in ExtractBinaryContent.
            int size = _nNativeBufferSizeInBytes;
            result = new byte[size];
            int index = 0;

            if (0 < size)
            {
                do
                {
                    result[index] = ((byte*)_pNativeBuffer)[index];
                    index = checked(index + 1);
                } while (index < size);
            }

            return result;
        }


        /// <summary> Returns the tolerance rects of the file.</summary>
        /// <remarks> The file holds an 8-byte header, the resolution info (112 bytes: stroke at +8, force at +16)
        /// and then up to 12 tolerance rects of 86 bytes each, as in the tolerance container.</remarks>
        public unsafe ToleranceRect[] ExtractTolerances()
        {
            // The first 120 bytes are skipped and whole 86-byte records are counted, with the
            // result clamped to 0..12. For example, 378 bytes give (378 - 120) / 86 = 3, and 2000
            // bytes give 21, clamped to 12. With 100 bytes, -20 / 86 truncates to 0.
            int count = Math.Max(0, Math.Min(12, (_nNativeBufferSizeInBytes - 120) / 86));
            ToleranceRect[] result = new ToleranceRect[count];
            int index = 0;

            if (0 < count)
            {
                do
                {
                    // Each ToleranceRect takes its own 86-byte copy of its record. The results
                    // stay valid after this stream is disposed, and the caller must dispose each
                    // one.
                    result[index] = new ToleranceRect((TTolRect*)((byte*)_pNativeBuffer + 120 + index * 86));
                    index++;
                } while (index < count);
            }

            return result;
        }


        public unsafe NativeToleranceStream* NativeBufferPtr()
        {
            // This pointer is valid only until Dispose releases the block.
            return (NativeToleranceStream*)_pNativeBuffer;
        }


        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                NativeToleranceStream* pNative = _pNativeBuffer;
                if (pNative != null)
                {
                    // The field is nulled before Module1.pi is called, so a later Dispose or the
                    // finalizer does not pass the same pointer again.
                    _pNativeBuffer = null;
                    Module1.pi((void*)pNative);
                }
            }
            else
            {
                FinalizeNativeBuffer();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // This stops the finalizer from running once the block has been released.
            GC.SuppressFinalize((object)this);
        }
    }
}
