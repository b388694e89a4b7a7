//--- Module für Klasse InputTextTransferData --- Start

using EvmeVan.Utilities.Nci;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace EvmeVan.EntityModel.Nci
{
    // Datencontainer, um eine P13C Informationen zu einer Testschrittparameter zu übertragen
	public class InputTextTransferData : IDisposable
	{
        // struct TInputTextTransferData
        private unsafe TInputTextTransferData* _pNativeType;

        /// <summary>
        /// Takes a private 5528-byte copy of the caller's struct, so the properties keep working
        /// after the caller's memory is gone. The source must have at least 5528 readable bytes.
        /// </summary>
        public unsafe InputTextTransferData(TInputTextTransferData* pNativeType)
        {
            _pNativeType = (TInputTextTransferData*) Module1.@new(5528u);
            Module1.memcpy_s((void*) _pNativeType, 5528u, (void*) pNativeType, 5528u);
        }

        // Deklaration des Destruktors
        private unsafe void Destructor()
        {
            TInputTextTransferData* val = _pNativeType;
            if (val != null) {
                Module1.delete(val);
                _pNativeType = null;
            }
        }

        /// <summary>
        /// Frees the copy of instances that were never disposed.
        /// </summary>
        unsafe ~InputTextTransferData()
        {
            TInputTextTransferData* val = _pNativeType;
            if (val != null) {
                Module1.delete(val);
                _pNativeType = null;
            }
        }

        // Eigenschaften für Managed-Klienten
        public unsafe int Number
        {
            get
            {
                // Every property reads the owned copy at a fixed offset on each call: Name at 4,
                // Number at 260, Pointer at 264, Symbol at 524, DimensionUnit at 780, Scale at
                // 1316, MinimumValue at 1324, MaximumValue at 1332, UseChoice at 1360 and
                // DataGroup at 5508. None of them is usable after Dispose, which nulls the
                // pointer.
                return *((int*) ((nint) _pNativeType + 260));
            }
        }

        public unsafe string Name
        {
            get
            {
                StringConvA dispose = null;
                StringConvA converter = new StringConvA((SByte*) ((nint) _pNativeType + 4));
                try {
                    dispose = converter;
                    // The converter is disposed and nulled inside the try, so the finally disposes
                    // it only when decoding throws.
                    string str = dispose.ManagedType();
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

        public unsafe bool UseChoice
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Any nonzero int counts as true: 2 reads as true and 0 as false.
                return *((int*) ((nint) _pNativeType + 0x550)) != 0;
            }
        }

        public unsafe double MinimumValue
        {
            get
            {
                // Scale, MinimumValue and MaximumValue sit back to back, 8 bytes apart, starting
                // at byte 1316.
                return *((double*) ((nint) _pNativeType + 0x52c));
            }
        }

        public unsafe double MaximumValue
        {
            get
            {
                return *((double*) ((nint) _pNativeType + 0x534));
            }
        }

        public unsafe double Scale
        {
            get
            {
                return *((double*) ((nint) _pNativeType + 0x524));
            }
        }

        public unsafe string DimensionUnit
        {
            get
            {
                StringConvA dispose = null;
                StringConvA converter = new StringConvA((SByte*) ((nint) _pNativeType + 780));
                try {
                    dispose = converter;
                    string str = dispose.ManagedType();
                    dispose.Dispose();
                    dispose = null;
                    return str;
                }
                finally {
                    if (dispose != null){
                        dispose.Dispose();
                    }
                }
            }
        }

        // Ein interner Wert (Pointer)
        public unsafe int Pointer
        {
            get
            {
                return *((int*) ((nint) _pNativeType + 0x108));
            }
        }

        // Das Symbol, über das der Anwender den Wert ändert (y-Wert)
        public unsafe string Symbol
        {
            get 
            {
                StringConvA dispose = null;
                StringConvA converter = new StringConvA((SByte*) ((nint) _pNativeType + 0x20c));
                try {
                    dispose = converter;
                    string str = dispose.ManagedType();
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

        public unsafe int DataGroup
        {
            get
            {
                // Offset 0x1584 is byte 5508, which lies 20 bytes before the end of the 5528-byte
                // copy.
                return *((int*) ((nint) _pNativeType + 0x1584));
            }
        }

        /// <summary>
        /// Exposes the owned copy: writes through it change what the properties return, and it is
        /// invalid after Dispose.
        /// </summary>
        public unsafe TInputTextTransferData* NativeTypePtr() 
        {
            return _pNativeType;
        }

        /// <summary>
        /// Both branches free the copy once and null the pointer; Dispose then suppresses the
        /// finalizer.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                TInputTextTransferData* val = _pNativeType;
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

//--- Module für Klasse InputTextTransferData --- End
