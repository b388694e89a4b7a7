//--- Module für Klasse DatasetSetup --- Start

using EvmeVan.Utilities.Nci;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace EvmeVan.EntityModel.Nci
{
    // Konfiguration für einen Datensatz
	public class DatasetSetup : IDisposable
	{
        /// <summary>
        /// Owned 900-byte copy of the native dataset setup, allocated in the constructor. Dispose
        /// or the finalizer frees it and sets it to null, so it is freed at most once.
        /// </summary>
        private unsafe TDatasetSetup* _pNativeType;
        /// <summary>
        /// Name and description are copied into managed strings at construction, so they stay
        /// readable after the native buffer is freed.
        /// </summary>
        private string _name;
        private string _description;

        /// <summary>
        /// The source pointer must reference at least 900 readable bytes; after the copy the caller
        /// may release its own memory.
        /// </summary>
        public unsafe DatasetSetup(TDatasetSetup* pNativeType)
        {
            StringConvA dispose = null;
            StringConvA descriptionConv = null;
            dispose = null;
            TDatasetSetup* ptr = (TDatasetSetup*) Module1.@new(900u);
            _pNativeType = ptr;
            Module1.memcpy_s((void*) ptr, 900u, (void*) pNativeType, 900u);
            // The name is read as an ANSI string starting at byte 0 of the copy; the description
            // starts at offset 0x40, which is byte 64.
            StringConvA nameTmp = new StringConvA((SByte*) _pNativeType);
            // Each converter sits in its own try/finally, so it is disposed even if reading its
            // string throws.
            try {
                dispose = nameTmp;
                _name = dispose.ManagedType();
                StringConvA descriptionTmp = new StringConvA((SByte*) ((nint) _pNativeType + 0x40));
                try {
                    descriptionConv = descriptionTmp;
                    _description = descriptionConv.ManagedType();
                }
                finally {
                    if (descriptionConv != null) {
                        descriptionConv.Dispose();
                    }
                }
            }
            finally {
                if (dispose != null) {
                    dispose.Dispose();
                }
            }
        }

        // Deklaration des Destruktors
        private unsafe void Destructor()
        {
            TDatasetSetup* val = _pNativeType;
            if (val != null) {
                Module1.delete(val);
                _pNativeType = null;
            }
        }

        /// <summary>
        /// Runs only for instances that were never disposed, because Dispose suppresses
        /// finalization; it frees the buffer the same way Dispose does.
        /// </summary>
        unsafe ~DatasetSetup()
        {
            TDatasetSetup* val = _pNativeType;
            if (val != null) {
                Module1.delete(val);
                _pNativeType = null;
            }
        }
        
        public string Name
        {
            get
            {
                return _name;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
        }

        // Verbesserungsvorschlag: Off , Möglicher Grund: Native Puffer unter Verantwortung der gekapselten App
		public unsafe TDatasetSetup* NativeTypePtr() 
        {
            // Returns the owned buffer itself, not a copy. It dangles once Dispose has run, and
            // later calls return null.
            return _pNativeType;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                TDatasetSetup* val = _pNativeType;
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

//--- Module für Klasse DatasetSetup --- End
