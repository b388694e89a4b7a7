//--- Module für Klasse ProjectSetup --- Start

using EvmeVan.Utilities.Nci;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace EvmeVan.EntityModel.Nci
{
    // Konfiguration für ein Projektfamilie
	public class ProjectSetup : IDisposable
	{
        public static int MaxLengthOfProjectName = 256;
        private unsafe TProjectSetup* _pNativeType;

        /// <summary>
        /// Allocates a 5216-byte buffer that nothing in this class writes to, so Name reflects
        /// whatever is written through NativeTypePtr.
        /// </summary>
        public unsafe ProjectSetup()
        {
            _pNativeType = (TProjectSetup*) Module1.@new(5216u);
        }

        // Deklaration des Destruktors
        private unsafe void Destructor()
        {
            TProjectSetup* val = _pNativeType;
            if (val != null) {
                Module1.delete(val);
                _pNativeType = null;
            }
        }

        /// <summary>
        /// Frees the buffer of instances that were never disposed; Dispose skips it via
        /// SuppressFinalize.
        /// </summary>
        unsafe ~ProjectSetup()
        {
            TProjectSetup* val = _pNativeType;
            if (val != null) {
                Module1.delete(val);
                _pNativeType = null;
            }
        }

        /// <summary>
        /// Decodes the ANSI string at byte 8 of the buffer on every call, so it reflects later
        /// writes into the native struct.
        /// </summary>
        public unsafe string Name
        {
            get
            {
                StringConvA dispose = null;
                StringConvA converter = new StringConvA((SByte*) ((nint) _pNativeType + 8));
                try {
                    dispose = converter;
                    string str = dispose.ManagedType();
                    // Disposed inside the try and then set to null, so the finally block does not
                    // dispose it a second time; the finally acts only if decoding throws.
                    dispose.Dispose();
                    dispose = null;
                    return str;
                }
                finally {
                    if (dispose != null) {
                        dispose.Dispose();
                    }
                }
            }
        }

        // Verbesserungsvorschlag: Off , Möglicher Grund: Native Puffer unter Verantwortung der gekapselten App
        public unsafe TProjectSetup* NativeTypePtr() 
        {
            // Gives out the owned buffer, not a copy; Dispose frees it.
            return _pNativeType;
        }

        /// <summary>
        /// Both branches free the buffer once and null the pointer; a later Dispose finds null and
        /// does nothing.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                TProjectSetup* val = _pNativeType;
                if (val != null) {
                    Module1.delete(val);
                    _pNativeType = null;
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

//--- Module für Klasse ProjectSetup --- End
