/*
 * Wraps one 12-byte native event record in a managed object that owns a private copy of it. The
 * constructor copies the caller's record into a block from Module1.@new and notes the local time.
 * The properties then decode that copy as three 32-bit words: the event word, WParam and LParam.
 * The copy is freed once, either by Dispose or by the finalizer. The pointer is nulled before the
 * free, so a second call finds nothing to release.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using EvmeVan.Utilities.Nci;



namespace EvmeVan.Communication.PripClient.Nci
{
    public class ZentanorEvtEx : System.IDisposable
    {
        private unsafe PRCEVT_EX* _pNativeType;
        private System.ValueType _timestamp;

        /// <summary>
        /// Three 4-byte ints: the event word at offset 0, WParam at 4 and LParam at 8. The
        /// constructor's allocation and copy both use this size, and the getters read within it.
        /// </summary>
        internal const int NativeSize = 12;



        /// <summary> Constructor: copies the native event and stamps it with the time it is read.</summary>
        public unsafe ZentanorEvtEx(PRCEVT_EX* pNativeType)
        {
            // Only the caller's bytes are copied, so the caller may free or reuse its record as
            // soon as the constructor returns.
            void* dest = (void*)Module1.@new((uint)NativeSize);
            _pNativeType = (PRCEVT_EX*)dest;
            Module1.memcpy_s(dest, (uint)NativeSize, (void*)pNativeType, (uint)NativeSize);
            // Stored as a boxed DateTime with local time, taken when the wrapper is built and not
            // when the native side raised the event.
            _timestamp = System.DateTime.Now;
        }

        ~ZentanorEvtEx()
        {
            Dispose(false);
        }



        private unsafe void DestroyNativeType()
        {
            PRCEVT_EX* pNative = _pNativeType;
            if (pNative != null)
            {
                _pNativeType = null;
                Module1.delete((void*)pNative);
            }
        }

        private unsafe void FinalizeNativeType()
        {
            PRCEVT_EX* pNative = _pNativeType;
            if (pNative != null)
            {
                _pNativeType = null;
                Module1.delete((void*)pNative);
            }
        }



        /// <summary> Returns the category of the event or message.</summary>
        public unsafe ZentanorEvtCategory Category
        {
            get
            {
                // Category and Evt return the same first word without masking. If bit 31 is set
                // (see NeedsConfirmation), both come out negative.
                return (ZentanorEvtCategory)(*(int*)_pNativeType);
            }
        }

        /// <summary> Returns the event.</summary>
        public unsafe int Evt
        {
            get
            {
                return *(int*)_pNativeType;
            }
        }

        /// <summary> Returns the first parameter in the event.</summary>
        public unsafe int WParam
        {
            get
            {
                return (int)*(int*)((int*)_pNativeType + 1);
            }
        }

        /// <summary> Returns the second parameter in the event.</summary>
        public unsafe int LParam
        {
            get
            {
                return (int)*(int*)((int*)_pNativeType + 2);
            }
        }

        /// <summary> Gets the timestamp.</summary>
        public System.ValueType Timestamp
        {
            get
            {
                return _timestamp;
            }
        }

        /// <summary> Returns the need confirmation flag.</summary>
        public unsafe bool NeedsConfirmation
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Tests only the top bit of the event word. For example, a word of 0x80000005
                // gives true, and 0x00000005 gives false.
                return ((((uint)*(int*)_pNativeType) >> 31) & 1) != 0;
            }
        }



        /// <summary>
        /// Returns the internal copy rather than the caller's original. It is valid only until
        /// Dispose, which frees it and nulls the field.
        /// </summary>
        public unsafe PRCEVT_EX* NativeTypePtr()
        {
            return (PRCEVT_EX*)_pNativeType;
        }


        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches null the field and hand the block to Module1.delete, so Dispose
            // followed by the finalizer frees it only once.
            if (disposing)
            {
                PRCEVT_EX* pNative = _pNativeType;
                if (pNative != null)
                {
                    _pNativeType = null;
                    Module1.delete((void*)pNative);
                }
            }
            else
            {
                FinalizeNativeType();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // This stops the finalizer from running after an explicit Dispose, since there is
            // nothing left to free.
            System.GC.SuppressFinalize((object)this);
        }
    }
}
