//--- Module für Klasse DrvPara --- Start

using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace EvmeVan.EntityModel.Nci
{
    // Konfigdaten für Antriebsparameter (Drehimpulsgeber)
	public class DrvPara : IDisposable
	{
        /// <summary>
        /// Owned 328-byte copy of the caller's drive parameters. It is nulled after freeing, so
        /// Dispose, the finalizer and Destructor together release it at most once.
        /// </summary>
        private unsafe TDrvPara* _pNativeType;

        /// <summary>
        /// Copies exactly 328 bytes, so the source must point to at least that many; the wrapper
        /// never shares the caller's memory.
        /// </summary>
        public unsafe DrvPara(TDrvPara* pNativeType)
        {
            _pNativeType = (TDrvPara*) Module1.@new(328u);
            Module1.memcpy_s((void*) _pNativeType, 328u, (void*) pNativeType, 328u);
        }

        // Deklaration des Destruktors
        private unsafe void Destructor()
        {
            TDrvPara* val = _pNativeType;
            if (val != null) {
                Module1.delete(val);
                _pNativeType = null;
            }
        }

        /// <summary>
        /// Safety net for instances that are never disposed; Dispose suppresses it.
        /// </summary>
        unsafe ~DrvPara()
        {
            TDrvPara* val = _pNativeType;
            if (val != null) {
                Module1.delete(val);
                _pNativeType = null;
            }
        }

        // Verbesserungsvorschlag: Off , Möglicher Grund: Native Puffer unter Verantwortung der gekapselten App
        public unsafe TDrvPara* NativeTypePtr() 
        {
            // The returned pointer is the owned buffer and is valid only until Dispose frees it.
            return _pNativeType;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                TDrvPara* val = _pNativeType;
                if (val != null) {
                    Module1.delete(val);
                    _pNativeType = null;
                }
            }
            else {
                // Both branches free the same buffer; the non-disposing path just routes through
                // Destructor.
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

//--- Module für Klasse DrvPara --- Ende
