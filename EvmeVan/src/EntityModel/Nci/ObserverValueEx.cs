using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using EvmeVan.Utilities.Nci;



namespace EvmeVan.EntityModel.Nci
{
    public class ObserverValueEx : IDisposable
    {
        private unsafe PripNative.ObserverValueEx* _pNativeType;
    
        

        /// <summary> Constructor. </summary>
        /// <remarks> Original declaration was <code>ObserverValueEx(ObserverValueEx*)</code>. </remarks> 
        public unsafe ObserverValueEx(PripNative.ObserverValueEx* pNativeType)
        {
            void* dest = (void*)Module1.@new(104u); // heap alloc
            _pNativeType = (PripNative.ObserverValueEx*)dest;
            Module1.memcpy_s(dest, 104u, (void*)pNativeType, 104u);
        }

        ~ObserverValueEx()
        {
            Dispose(false);
        }



        private unsafe void DestroyNativeType()
        {
            PripNative.ObserverValueEx* pNative = _pNativeType;
            if (pNative != null)
            {
                _pNativeType = null;
                Module1.delete((void*)pNative);
            }
        }

        private unsafe void FinalizeNativeType()
        {
            PripNative.ObserverValueEx* pNative = _pNativeType;
            if (pNative != null)
            {
                _pNativeType = null;
                Module1.delete((void*)pNative);
            }
        }



        /// <summary> Gets the identifier of the force observer or stroke observer.</summary>
        public unsafe int Id
        {
            get
            {
                return (int)((int*)(_pNativeType))[0];
            }
        }

        /// <summary> Gets the Value of the force observer or stroke observer. </summary>
        public unsafe double Value
        {
            get
            {
                return ((double*)(_pNativeType))[1];
            }
        }

        /// <summary> Gets the minimum value of the force observer or stroke observer. </summary>
        public unsafe double MinimumValue
        {
            get
            {
                return ((double*)(_pNativeType))[2];
            }
        }

        /// <summary> Gets the maximum value of the force observer or stroke observer. </summary>
        public unsafe double MaximumValue
        {
            get
            {
                return ((double*)(_pNativeType))[3];
            }
        }

        /// <summary> Returns the quality of the Observer.</summary>
        public unsafe QualityObserver Quality
        {
            get
            {
                return (QualityObserver)(*(int*)((byte*)_pNativeType + 96));
            }
        }



        /// <summary> Returns the the value of native type pointer.</summary>
        /// <remarks>Original declaration was <code>ObserverValueEx* NativeTypePtr()</code>.</remarks> 
        public unsafe PripNative.ObserverValueEx* NativeTypePtr()
        {
            return (PripNative.ObserverValueEx*)_pNativeType;
        }


        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                PripNative.ObserverValueEx* pNative = _pNativeType;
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

        /// <summary> Destructor.</summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
