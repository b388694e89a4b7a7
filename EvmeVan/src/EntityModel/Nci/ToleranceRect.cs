//--- Module für Klasse ToleranceRect --- Start

using EvmeVan.Utilities.Nci;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace EvmeVan.EntityModel.Nci
{
    // Toleranzband je Kurventyp
	public class ToleranceRect : IDisposable
	{
        /// <summary>
        /// Both are set in the static constructor. ForceToleranceId and StrokeToleranceId add the
        /// literals 1000 and 2000 rather than reading these fields, so a change here must be made
        /// there too.
        /// </summary>
        public static int FORCE_TOLERANCE_BASE_ID;
        public static int STROKE_TOLERANCE_BASE_ID;
        /// <summary>
        /// A private 86-byte copy. Left, Right, Top and Bottom are ints at offsets 0, 4, 8 and 12.
        /// Type, Attr and Number are shorts at 16, 18 and 20. Description starts at 22, and
        /// FlagsExt_for_HMI is an int at 82.
        /// </summary>
        private unsafe TTolRect* _pNativeType;

        public unsafe ToleranceRect(TTolRect* pNativeType)
        {
            // The caller's 86 bytes are copied, so the setters change only this copy and never the
            // caller's record.
            TTolRect* pTTolRect = (TTolRect*) Module1.@new(86u);
            _pNativeType = pTTolRect;
            Module1.memcpy_s((void*) pTTolRect, 86u, (void*) pNativeType, 86u);
        }

        public unsafe ToleranceRect() 
        {
            TTolRect* pTTolRect = (TTolRect*) Module1.@new(86u);
            _pNativeType = pTTolRect;
            // The source and destination of the copy are the same new block, so no values come
            // from outside. Fields are meant to be filled through the setters.
            Module1.memcpy_s((void*) pTTolRect, 86u, (void*) pTTolRect, 86u);
        }

        // Deklaration des Destruktors
        private unsafe void Destructor()
        {
            TTolRect* val = _pNativeType;
            if (val != null) {
                Module1.delete(val);
                _pNativeType = null;
            }
        }

        /// <summary>
        /// Frees the copy when Dispose was never called. Dispose ends with GC.SuppressFinalize,
        /// which keeps this from running afterwards.
        /// </summary>
        unsafe ~ToleranceRect()
        {
            TTolRect* val = _pNativeType;
            if (val != null) {
                Module1.delete(val);
                _pNativeType = null;
            }
        }

		public unsafe int ForceToleranceId 
        {
            get
            {
                // The 16-bit Number is offset into its own ID range. For example, Number 7 gives
                // 1007 here and 2007 from StrokeToleranceId.
                return *((short*) ((nint) _pNativeType + 20)) + 1000;
            }
        }

        public unsafe int StrokeToleranceId
        {
            get
            {
                return *((short*) ((nint) _pNativeType + 20)) + 2000;
            }
        }

        public unsafe int Top 
        {
            get
            {
                return *((int*) ((nint) _pNativeType + 8));
            }
            // The setters write straight into the native copy, so code reading through
            // NativeTypePtr sees the change at once.
            set
            {
                *((int*) ((nint) _pNativeType + 8)) = value;
            }
        }

        public unsafe int Left
        {
            get
            {
                return *((int*) _pNativeType);
            }
            set
            {
                *((int*) _pNativeType) = value;
            }
        }

        public unsafe int Bottom
        {
            get
            {
                return *((int*) ((nint) _pNativeType + 12));
            }
            set
            {
                *((int*) ((nint) _pNativeType + 12)) = value;
            }
        }

        public unsafe int Right
        {
            get
            {
                return *((int*) ((nint) _pNativeType + 4));
            }
            set
            {
                *((int*) ((nint) _pNativeType + 4)) = value;
            }
        }

        public unsafe short Type
        {
            get
            {
                return *((short*) ((nint) _pNativeType + 16));
            }
            set
            {
                *((short*) ((nint) _pNativeType + 0x10)) = value;
            }
        }

        public unsafe short Attr
        {
            get
            {
                return *((short*) ((nint) _pNativeType + 0x12));
            }
            set
            {
                *((short*) ((nint) _pNativeType + 0x12)) = value;
            }
        }

        public unsafe short Number
        {
            get
            {
                // This is the same short at offset 20 that ForceToleranceId and StrokeToleranceId
                // add their bases to.
                return *((short*) ((nint) _pNativeType + 20));
            }
            set {
                *((short*) ((nint) _pNativeType + 20)) = value;
            }
        }

        public unsafe string Description
        {
            get
            {
                StringConvA dispose = null;
                // The text starts at byte 22 and lies before FlagsExt_for_HMI at byte 82.
                StringConvA converter = new StringConvA((SByte*) ((nint) _pNativeType + 0x16));
                try {
                    dispose = converter;
                    string str =  dispose.ManagedType();
                    // Disposing inside the try and nulling the variable means the finally block
                    // disposes the converter only when ManagedType throws. Either way it is
                    // disposed exactly once.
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

        public unsafe int FlagsExt_for_HMI
        {
            get
            {
                // This reads the last four bytes of the copy: 82 + 4 = 86.
                return *((int*) ((nint) _pNativeType + 0x52));
            }
            set
            {
                *((int*) ((nint) _pNativeType + 0x52)) = value;
            }
        }

        // Verbesserungsvorschlag: Off , Möglicher Grund: Native Puffer unter Verantwortung der gekapselten App
        public unsafe TTolRect* NativeTypePtr()
        {
            return _pNativeType;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With true, the copy is freed here. With false, Destructor does the same null check
            // and free.
            if (disposing) {
                // Bereinige alle von dieser Instanz verwalteten Ressourcen (_pNativeType)
                TTolRect* val = _pNativeType;
                if (val != null) {
                    Module1.delete(val);
                    _pNativeType = null;
                }
            }
            else  {
                // Wurde der Dekonstruktor vom Garbage-Collector aufgerufen suche nach nativen Bereichen
                Destructor();
            }
        }
        
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        static ToleranceRect()
        {
            // These are the ID bases matching the 1000 and 2000 offsets used by the ID getters.
            STROKE_TOLERANCE_BASE_ID = 2000;
            FORCE_TOLERANCE_BASE_ID = 1000;
        }
	}
}

//--- Module für Klasse ToleranceRect --- End
