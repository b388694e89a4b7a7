//--- Module für Klasse ParameterValueStream --- Start

using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.IO;

namespace EvmeVan.EntityModel.Nci
{
    // Code-Rückgabe bei Speichern von Eingabeparametern
	public struct NativeParameterValueStream
	{
        // struct TInputParameterData
        // {
        //     unsigned short nParameterCount;                 // Anzahl Parameter im TParameterStream
        //     TInputParamRaw TParameters[MAX_RUN_PARAMS + 1]; // Parameterliste
        // }
    }

    // Speicher für Eingabeparameter
	public class ParameterValueStream : IDisposable
	{
        /// <summary>
        /// Owned buffer laid out as a ushort parameter count, followed from byte 4 by 28-byte
        /// parameter records.
        /// </summary>
        private unsafe NativeParameterValueStream* _pNativeBuffer;
        private int _nNativeBufferSizeInBytes;
        private string _fileName;
        
        /// <summary>
        /// Allocates sizeInBytes bytes and nothing in this class writes to them, so
        /// ExtractParameters sees whatever is written through NativeBufferPtr. A negative size
        /// wraps to a huge unsigned value in the cast.
        /// </summary>
        public unsafe ParameterValueStream(int sizeInBytes)
        {
            _pNativeBuffer = (NativeParameterValueStream*) Module1.@new((UInt32) sizeInBytes);
            _nNativeBufferSizeInBytes = sizeInBytes;

            _fileName = "ParameterValueFile.par";
        }

        /// <summary>
        /// Copies sizeInBytes bytes from the caller's buffer, which must be at least that large,
        /// into a new owned buffer.
        /// </summary>
        public unsafe ParameterValueStream(NativeParameterValueStream* pNativeBuffer, int sizeInBytes)
        {
            NativeParameterValueStream* pNativeBufferTmp = (NativeParameterValueStream*) Module1.@new((UInt32) sizeInBytes);
            _pNativeBuffer = pNativeBufferTmp;
            Module1.memcpy_s((void*) pNativeBufferTmp, (UInt32) sizeInBytes, (void*) pNativeBuffer, (UInt32) sizeInBytes);
            _nNativeBufferSizeInBytes = sizeInBytes;

            _fileName = "ParameterValueFile.par";
        }

        // Deklaration des Destruktors
        private unsafe void Destructor()
        {
            NativeParameterValueStream* val = _pNativeBuffer;
            if (val != null) {
                Module1.delete(val);
                _pNativeBuffer = null;
            }
        }

        unsafe ~ParameterValueStream()
        {
            NativeParameterValueStream* val = _pNativeBuffer;
            if (val != null) {
                Module1.delete(val);
                _pNativeBuffer = null;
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
                // Keeps only the file-name part: C:\runs\a.par becomes a.par, and null stays null.
                _fileName = Path.GetFileName(value);
            }
        }

        /// <summary>
        /// Reads the count from the first two bytes, then wraps each record: record i starts at
        /// byte 4 + 28 × i. For a count of 3 the records sit at bytes 4, 32 and 60. The buffer must
        /// hold 4 + 28 × count bytes, and a count of 0 yields an empty array.
        /// </summary>
        public unsafe InputParamRaw[] ExtractParameters()
        {
            int index, offset;
            ushort count = *((ushort*) _pNativeBuffer);
            InputParamRaw[] parameters = new InputParamRaw[count];
            index = 0;
            // Without this guard the do-while would run once even for a zero count.
            if (0 < count) {
                offset = 0;
                do {
                    InputParamRaw parameter = new InputParamRaw((TInputParamRaw*) (offset + (nint) ((IntPtr) _pNativeBuffer) + 4));
                    parameters[index] = parameter;
                    index += 1;
                    offset += 0x1c;
                }
                while (index < count);
            }
            return parameters;
        }

        // Verbesserungsvorschlag: Off , Möglicher Grund: Native Puffer unter Verantwortung der gekapselten App
        public unsafe NativeParameterValueStream* NativeBufferPtr() 
        {
            return _pNativeBuffer;
        }

        /// <summary>
        /// Both branches free the buffer once and null the pointer, so repeated Dispose calls do
        /// nothing.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                NativeParameterValueStream* val = _pNativeBuffer;
                if (val != null) {
                    Module1.delete(val);
                    _pNativeBuffer = null;
                }
            }
            else {
                Destructor();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
	}
}

//--- Module für Klasse ParameterValueStream --- End
