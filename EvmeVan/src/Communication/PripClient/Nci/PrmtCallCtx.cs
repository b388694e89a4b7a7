//--- Modul für Klasse PrmtCallCtx --- Start

using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace EvmeVan.Communication.PripClient.Nci
{
    // Kapselt die ein Prüfschritlaufs bzw. sicheren Jobs mit dem Pr-ip-Server
	public class PrmtCallCtx : IDisposable
	{
        private unsafe PRMTCALL_CTX* _pNativeType;
        private readonly FinalizeGuard _finalizeGuard;
        
        public unsafe PrmtCallCtx(int serverHandle, int timeout)
        {
            _pNativeType = null;
            void* pvoidTmp = Module1.@new(48u);
            _pNativeType = (PRMTCALL_CTX*)pvoidTmp;
            *((int*)(pvoidTmp)) = serverHandle;
            *((int*)((nint)pvoidTmp + 4)) = timeout;
            _finalizeGuard = new FinalizeGuard(this);
        }

        // Gibt den nativen Puffer frei, wenn die Instanz ohne Dispose eingesammelt wird
        private sealed class FinalizeGuard
        {
            private readonly PrmtCallCtx _owner;

            public FinalizeGuard(PrmtCallCtx owner)
            {
                _owner = owner;
            }

            ~FinalizeGuard()
            {
                _owner.Dispose(false);
            }
        }
        
        // Deklaration des Destruktors
        private unsafe void Destructor()
        {
            PRMTCALL_CTX* val = _pNativeType;
            if (val != null) {
                Module1.delete(val);
                _pNativeType = null;
            }
        }
        
        private unsafe void Finalize() {
            PRMTCALL_CTX* val = _pNativeType;
            if (val != null) {
                Module1.delete(val);
                _pNativeType = null;
            }
        }

        // Solib ServerHandle belegt werden kann
        public unsafe int ServerHandle 
        {
            get
            {
                return *((int*)_pNativeType);
            }
        }
        
        // Solib Timeout belegt werden kann
        public unsafe int Timeout
        {
            get
            {
                return *((int*)((nint)_pNativeType + 4));
            }
        }
        
        // Verbesserungsvorschlag: Off , Möglicher Grund: Native Puffer unter Verantwortung der gekapselten App
        public unsafe PRMTCALL_CTX* NativeTypePtr()
        {
            return _pNativeType;
        }
        
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                PRMTCALL_CTX* val = _pNativeType;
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
            GC.SuppressFinalize(_finalizeGuard);
        }
	}
}

//--- Module für Klasse PrmtCallCtx --- End
